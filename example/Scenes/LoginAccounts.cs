/*
 * Adds the account screens' fields and behaviours to LoginScene. At setup, Register starts the
 * server at constants.Url_Server, registers a factory for the child button, and queues Build as a
 * LoginScene part. Build therefore runs after Base has created the screens it looks up in
 * ctx.Screen. Build then places input fields on those screens, passes them to the behaviours, and
 * hooks MainScreen's Logout button to the verification cancel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// LoginScene's account part: EmailLogin with the sign-up, log-in, forgot, reset, verification,
    /// add-child, child profile and serial key screens' objects, and the parent panel of children.
    /// Starts the account server stand-in (stubs/KubeServer) unless its port already answers.
    /// </summary>
    public static class LoginAccounts
    {
        /// <summary>
        /// Paired with ChildNames by position. Zip stops at the shorter array, so both arrays must
        /// list the same seven entries in the same order.
        /// </summary>
        static readonly string[] ChildFields = { "firstNameFieldText", "lastNameFieldText", "genderFieldText", "ageFieldText", "gradeFieldText", "schoolFieldText", "cityFieldText" };
        static readonly string[] ChildNames = { "FirstName", "LastName", "Gender", "Age", "Grade", "School", "City" };

        [Setup]
        static void Register()
        {
            // Runs at setup time, not on each scene build.
            KubeServer.Server.Start(constants.Url_Server);
            Resources.Register("Extra/ChildButton", () =>
            {
                Button button = Kit.Button("ChildButton", null, "Child");
                // Each button the factory builds gets its own SelectChildInformation, and a click
                // calls its CurrentChildInfo.
                button.onClick.AddListener(button.gameObject.AddComponent<SelectChildInformation>().CurrentChildInfo);
                return button.gameObject;
            });
            LoginScene.Parts.Add(Build);
        }

        static object[] ChildForm(string prefix, GameObject screen)
        {
            // Flattens the pairs into alternating field name and InputField. With the prefix Add
            // this gives firstNameFieldText, then the AddFirstName field, then lastNameFieldText,
            // then the AddLastName field, and so on: fourteen items in all.
            return ChildFields.Zip(ChildNames, (f, n) => new object[] { f, Kit.Field(prefix + n, screen.transform) }).SelectMany(p => p).ToArray();
        }

        static void Build(LoginScene.Context ctx)
        {
            Transform canvas = ctx.Canvas.transform;
            GameObject loading = Kit.Text("Loading", canvas, "Loading...", false).gameObject;
            GameObject parentPanel = Kit.Ui("ParentPanel", canvas, false);

            // The screen keys must match LoginScene.ScreenNames exactly; any other string throws
            // KeyNotFoundException.
            Kit.Add<AddChildInformation>(Kit.Obj("AddChildInfo", canvas), ChildForm("Add", ctx.Screen["AddChildInfoScreen"]));
            Kit.Add<CustomizeExperienceForChild>(Kit.Obj("ChildProfile", canvas), ChildForm("Child", ctx.Screen["CustomizeExperienceforChild"]));

            // On an object active at load, so that its Start has run when MainScreen's Logout is pressed.
            Transform verification = ctx.Screen["VerificationScreen"].transform;
            GameObject code = Kit.Ui("VerificationCode", verification);
            code.AddComponent<UILabel>();
            CheckVerificationCode check = Kit.Add<CheckVerificationCode>(Kit.Obj("Verification", canvas), "fieldValue",
                Kit.Field("VerificationField", verification), "loading", loading, "verification_code", code);
            // Depends on the LogoutButton that Base created under MainScreen. Pressing Logout now
            // also runs PressCancel, alongside any other listeners.
            ctx.Screen["MainScreen"].transform.Find("LogoutButton").GetComponent<Button>().onClick.AddListener(check.PressCancel);

            Transform serial = ctx.Screen["SerialKeyScreen"].transform;
            Button next = Kit.Button("NextButton", serial, "Next");
            // SerialKeyMatching sits on the serial screen itself. The Next button is both its
            // NextButton field and, on the next line, the button that calls MatchKey.
            SerialKeyMatching keys = Kit.Add<SerialKeyMatching>(serial.gameObject, "firstValue", Kit.Field("SerialKey", serial), "NextButton", next.gameObject);
            next.onClick.AddListener(keys.MatchKey);

            // The same loading text is shared with the verification component above.
            Kit.Add<EmailLogin>(Kit.Obj("EmailLogin"),
                "signUpEmail", Kit.Field("SignUpEmail", ctx.Screen["SignUpForParent"].transform),
                "signUpPassword", Kit.Field("SignUpPassword", ctx.Screen["SignUpForParent"].transform),
                "logInEmail", Kit.Field("LogInEmail", ctx.Screen["LogInWithEmailScreen"].transform),
                "logInPassword", Kit.Field("LogInPassword", ctx.Screen["LogInWithEmailScreen"].transform),
                "forgotEmail", Kit.Field("ForgotEmail", ctx.Screen["ForgotPasswordScreen"].transform),
                "resetCode", Kit.Field("ResetCode", ctx.Screen["ResetPasswordScreen"].transform),
                "resetPassword", Kit.Field("NewPassword", ctx.Screen["ResetPasswordScreen"].transform),
                "loading", loading, "parentPanel", parentPanel, "serialKeyMatching", keys);
        }
    }
}
