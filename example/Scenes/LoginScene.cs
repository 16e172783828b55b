/*
 * Builds the login scene in two stages. Base creates the sound handler, a canvas with one panel
 * per ScreenNames entry, the buttons and fields on those panels, and ShowAllScreens, and returns
 * all of them in a Context. Build then runs each action in Parts on that Context, in list order.
 * Because other types fill Parts from their setup code, anything a part looks up must already
 * exist after Base. The Screen dictionary is keyed by the ScreenNames strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// LoginScene: ShowAllScreens with its fifteen screens in ScreenName order, the sound handler and
    /// the parent profile with its message box. Other files add their parts through Parts.
    /// </summary>
    public static class LoginScene
    {
        /// <summary>
        /// Each entry becomes both a panel name and a Screen key, so renaming one breaks every
        /// lookup that uses the old string. allScreens receives the panels in this order.
        /// </summary>
        public static readonly string[] ScreenNames =
        {
            "ChooseParentOrChildScreen", "ChooseSignupForParent", "ChooseLoginScreenOption", "LogInWithEmailScreen",
            "CustomizeExperienceForParent", "AddChildInfoScreen", "CustomizeExperienceforChild", "SignUpForParent",
            "MainScreen", "BoxScreenScan", "SerialKeyScreen", "ForgotPasswordScreen", "ResetPasswordScreen",
            "VerificationScreen", "BoxScreenKube"
        };

        /// <summary>What the base scene made, for the parts that add to it.</summary>
        public sealed class Context
        {
            /// <summary>
            /// Both are filled in by Base: the root canvas, and the object that carries
            /// ShowAllScreens and GameSelection.
            /// </summary>
            public GameObject Canvas, Manager;
            public ShowAllScreens Screens;
            /// <summary>
            /// Filled in by Base with one entry per ScreenNames string.
            /// </summary>
            public Dictionary<string, GameObject> Screen = new Dictionary<string, GameObject>();
        }

        /// <summary>Adds objects to the scene after the base, in the order registered.</summary>
        public static readonly List<Action<Context>> Parts = new List<Action<Context>>();

        [Setup]
        static void Register()
        {
            Engine.RegisterScene("LoginScene", Build);
        }

        static void Build()
        {
            Kit.Camera();
            // Base must run first, so that the parts find the screens and ShowAllScreens already
            // in place.
            Context ctx = Base();
            // Runs on every build. An action added to Parts twice would add its objects twice.
            foreach (Action<Context> part in Parts) part(ctx);
        }

        /// <summary>The sound handler, the screens and ShowAllScreens; the scan scene's menu shows them too.</summary>
        public static Context Base()
        {
            GameObject sound = Kit.Obj("SoundHandler");
            Kit.Add<SoundHandler>(sound, "audioSource", sound.AddComponent<AudioSource>(),
                "listOfSfx", new[] { Kit.Clip("Sounds/ButtonClick") });

            var ctx = new Context { Canvas = Kit.Ui("Canvas") };
            Transform canvas = ctx.Canvas.transform;
            ctx.Canvas.AddComponent<Canvas>();
            // Every later ctx.Screen lookup, both here and in the parts, depends on this loop.
            foreach (string name in ScreenNames) ctx.Screen[name] = Kit.Ui(name, canvas, false);

            GameObject main = ctx.Screen["MainScreen"];
            GameObject profile = Kit.Button("Profile", main.transform, "Profile").gameObject;
            GameObject home = Kit.Button("HomeButton", main.transform, "Home").gameObject;
            GameObject logout = Kit.Button("LogoutButton", main.transform, "Logout").gameObject;
            Button scanGame = Kit.Button("ScanGame", main.transform, "Scan");
            Button kubeGame = Kit.Button("KubeGame", main.transform, "Kube");
            GameObject options = ctx.Screen["ChooseLoginScreenOption"];
            GameObject facebook = Kit.Button("LoginWithFbButton", options.transform, "Facebook").gameObject;
            GameObject google = Kit.Button("LoginWithGoogleButton", options.transform, "Google").gameObject;
            Transform kube = ctx.Screen["BoxScreenKube"].transform;
            // Creates BoxA to BoxD. The next line makes a second set with the same names under the
            // scan screen.
            Button[] boxes = "ABCD".Select(b => Kit.Button("Box" + b, kube, "Box " + b)).ToArray();
            Button[] scanBoxes = "ABCD".Select(b => Kit.Button("Box" + b, ctx.Screen["BoxScreenScan"].transform, "Box " + b)).ToArray();
            // Creates five lock images, lockImage1 to lockImage5, mapped in order to the fields
            // below.
            GameObject[] locks = Enumerable.Range(1, 5).Select(i => Kit.Image("lockImage" + i, kube, "Lock").gameObject).ToArray();
            GameObject models = Kit.Ui("ListOfAvailableModelsPanel", ctx.Screen["BoxScreenScan"].transform);
            GameObject loading = Kit.Text("LoadingText", canvas, "Loading...", false).gameObject;

            GameObject parentScreen = ctx.Screen["CustomizeExperienceForParent"];
            InputField first = Kit.Field("ParentFirstName", parentScreen.transform);
            InputField last = Kit.Field("ParentLastName", parentScreen.transform);
            InputField gender = Kit.Field("ParentGender", parentScreen.transform);
            GameObject box = Kit.Image("MessageBox", canvas, "MessageBox", false).gameObject;
            Text error = Kit.Text("ErrorInformation", box.transform);
            CustomizeExperienceForParent parentProfile = Kit.Add<CustomizeExperienceForParent>(Kit.Obj("ParentProfile", canvas), "firstNameFieldText", first,
                "lastNameFieldText", last, "genderFieldText", gender, "errorInformation", error);

            ctx.Manager = Kit.Obj("ShowAllScreens");
            ctx.Manager.AddComponent<GameSelection>();
            // allScreens is built by looking up each ScreenNames entry, so it follows that array's
            // order.
            ctx.Screens = Kit.Add<ShowAllScreens>(ctx.Manager, "allScreens", ScreenNames.Select(n => ctx.Screen[n]).ToArray(),
                "Profile", profile, "loadingText", loading, "ListOfAvailableModelsPanel", models,
                "LoginWithFbButton", facebook, "LoginWithGoogleButton", google, "listKubeBoxButtons", boxes,
                "lockImage1", locks[0], "lockImage2", locks[1], "lockImage3", locks[2], "lockImage4", locks[3], "lockImage5", locks[4],
                "homeButton", home, "logoutScanGameMainScreen", logout);
            profile.GetComponent<Button>().onClick.AddListener(parentProfile.GetDataFromParent);
            home.GetComponent<Button>().onClick.AddListener(ctx.Screens.PressHomeButton);
            scanGame.onClick.AddListener(ctx.Screens.ScanGame);
            kubeGame.onClick.AddListener(ctx.Screens.KubeGame);
            // b.name is BoxA to BoxD, so Substring(3) passes A to D, and both sets pass the same
            // letters. Each foreach pass has its own b, so each listener keeps its own button.
            foreach (Button b in boxes.Concat(scanBoxes)) b.onClick.AddListener(() => ctx.Screens.ChooseWhichSceneToUnlock(b.name.Substring(3)));
            return ctx;
        }
    }
}
