/*
 * Drives the account screens through a Play session by passing text commands ("send ..." and "type
 * ...") to Play.Run. Each test then checks the printed screen tree from Show, the ErrorInformation
 * text, the last code printed to Output, or PlayerPrefs. The helpers chain the steps a test needs:
 * SignUp makes a fresh address, LogIn submits credentials, and Verified signs up, logs in and
 * enters the printed code. Parent and Child fill a form with one value changed and report either
 * the message or "saved". Tests that restart the app give several Play instances one temp folder,
 * so what is stored carries over between them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    /// <summary>The account jobs through LoginScene and the account server stand-in.</summary>
    public class AccountTests
    {
        /// <summary>
        /// The order is the one Fill and Child use for their values: index 2 is Gender, 3 is Age, 4
        /// is Grade and 6 is City.
        /// </summary>
        static readonly string[] ChildFields = { "FirstName", "LastName", "Gender", "Age", "Grade", "School", "City" };

        /// <summary>
        /// Takes the last "code is N" match in the output, so after a resend the newest code wins.
        /// With no match at all, Last throws and the test fails.
        /// </summary>
        static string Code(Play play) { return Regex.Matches(play.Output, @"code is (\d+)").Last().Groups[1].Value; }
        /// <summary>
        /// The text stays until something overwrites it, so an old message can still be read after
        /// a later step.
        /// </summary>
        static string Message() { return Play.Find("ErrorInformation").GetComponent<Text>().text; }
        static void ClearMessage() { Play.Find("ErrorInformation").GetComponent<Text>().text = ""; }
        /// <summary>
        /// Matches a whole line indented by exactly two spaces, so the name must be a full line at
        /// that depth of the printed tree and not merely contained in a longer name.
        /// </summary>
        static bool Showing(Play play, string screen) { return play.Show().Contains("\n  " + screen + "\n"); }

        static string SignUp(Play play)
        {
            // A GUID in "N" form is 32 hex digits without hyphens, so each call signs up an
            // address no earlier call used.
            string email = Guid.NewGuid().ToString("N") + "@kube.test";
            play.Run("send ShowAllScreens PressSignUpWithEmailbyParent", "type SignUpEmail " + email, "type SignUpPassword pw1", "send EmailLogin SignUp");
            return email;
        }

        static void LogIn(Play play, string email, string password)
        {
            play.Run("type LogInEmail " + email, "type LogInPassword " + password, "send EmailLogin LogIn");
        }

        static string Verified(Play play)
        {
            string email = SignUp(play);
            LogIn(play, email, "pw1");
            play.Run("type VerificationCode " + Code(play), "send Verification MatchCode");
            return email;
        }

        static void Fill(Play play, string prefix, params string[] values)
        {
            // Each value is wrapped in quotes so that an empty or space-only value still arrives
            // as one typed argument. Passing more than seven values runs past ChildFields and
            // throws.
            for (int i = 0; i < values.Length; i++) play.Run("type " + prefix + ChildFields[i] + " \"" + values[i] + "\"");
        }

        [Fact]
        public void SignUpLeadsToProfileAndLoginBeforeVerifyingToCodeCheck()
        {
            using (var play = new Play())
            {
                string email = SignUp(play);
                Assert.True(Showing(play, "CustomizeExperienceForParent"));
                string first = Code(play);
                LogIn(play, email, "pw1");
                Assert.True(Showing(play, "VerificationScreen"));
                // "1" stands for any wrong code.
                play.Run("type VerificationCode 1", "send Verification MatchCode");
                Assert.Equal("Verification code is not valid", Message());
                play.Run("send Verification ResendCode");
                // A resend has to print a new code, different from the first.
                Assert.NotEqual(first, Code(play));
                // After the resend the first code is refused, and the screen stays on the code
                // check.
                play.Run("type VerificationCode " + first, "send Verification MatchCode");
                Assert.True(Showing(play, "VerificationScreen"));
                play.Run("type VerificationCode " + Code(play), "send Verification MatchCode");
                Assert.True(Showing(play, "MainScreen"));
                // Cancel on the code check leaves UserId unset, so the read falls back to "0".
                play.Run("send Verification PressCancel");
                Assert.True(Showing(play, "ChooseSignupForParent"));
                Assert.Equal("0", PlayerPrefs.GetString("UserId", "0"));
            }
        }

        [Fact]
        public void LogInStoresTheSessionPassesMapsARestartKeepsItAndLogoutEndsIt()
        {
            // The same folder is given to three Play instances in turn, so the prefs written by
            // one are what the next starts from, like a restart.
            string folder = Directory.CreateTempSubdirectory("kube-test").FullName;
            using (var play = new Play(folder))
            {
                string email = SignUp(play);
                play.Run("type VerificationCode " + Code(play), "send Verification MatchCode");
                // The wrong password comes after verification, so the message checked is the
                // credential refusal.
                LogIn(play, email, "wrong");
                Assert.Equal("Email or password is not valid", Message());
                // Set before the successful login and expected as 0 after it, so that login must
                // reset this key.
                PlayerPrefs.SetInt("SceneA", 99);
                LogIn(play, email, "pw1");
                Assert.True(Showing(play, "MainScreen"));
                Assert.Equal(EmailLogin.currentUserId, PlayerPrefs.GetString("UserId"));
                Assert.Equal("email", PlayerPrefs.GetString("loginType"));
                Assert.Equal(0, PlayerPrefs.GetInt("SceneA"));
            }
            using (var play = new Play(folder))
            {
                Assert.True(Showing(play, "MainScreen"));
                play.Run("send LogoutButton Press");
                Assert.True(Showing(play, "ChooseSignupForParent"));
            }
            // After the logout in the second start, a third start lands on the choose screen.
            using (var play = new Play(folder))
                Assert.True(Showing(play, "ChooseSignupForParent"));
        }

        [Fact]
        public void ForgotPasswordResetCodeReplacesThePassword()
        {
            using (var play = new Play())
            {
                string email = Verified(play);
                play.Run("send ShowAllScreens PressForgotPassword", "type ForgotEmail " + email, "send EmailLogin ForgotPassword");
                Assert.True(Showing(play, "ResetPasswordScreen"));
                // A wrong reset code is refused first, then the printed code changes the password.
                play.Run("type ResetCode 1", "type NewPassword pw2", "send EmailLogin ResetPassword");
                Assert.Equal("Reset code is not valid", Message());
                play.Run("type ResetCode " + Code(play), "send EmailLogin ResetPassword");
                Assert.Equal("Password has been changed", Message());
                // After the reset the old password is refused and only pw2 logs in.
                LogIn(play, email, "pw1");
                Assert.Equal("Email or password is not valid", Message());
                LogIn(play, email, "pw2");
                Assert.True(Showing(play, "MainScreen"));
            }
        }

        [Fact]
        public void ParentProfileIsSavedOnTheServerAndFillsTheFormOnAnotherDevice()
        {
            string email;
            using (var play = new Play())
            {
                email = Verified(play);
                // The profile is saved on the first Play. The second Play has no shared folder, so
                // it starts like another device and has to log in and fetch the data.
                play.Run("send ShowAllScreens LogOut", "send ShowAllScreens DoneWithSignUpbyParent", "type ParentFirstName Ann",
                    "type ParentLastName Lee", "type ParentGender Female", "send ParentProfile ExperienceForParent Continue");
                Assert.True(Showing(play, "MainScreen"));
            }
            using (var play = new Play())
            {
                LogIn(play, email, "pw1");
                play.Run("send ParentProfile GetDataFromParent");
                // Show prints a field as its name, two spaces and the value in brackets.
                Assert.Contains("ParentFirstName  [Ann]", play.Show());
                Assert.Contains("ParentGender  [Female]", play.Show());
            }
        }

        [Fact]
        public void ParentWithoutProfileOpensAnEmptyFormNotTheLastAccounts()
        {
            using (var play = new Play())
            {
                Verified(play);
                play.Run("send ShowAllScreens DoneWithSignUpbyParent", "type ParentFirstName Ann", "type ParentLastName Lee",
                    "type ParentGender Female", "send ParentProfile ExperienceForParent Continue", "send LogoutButton Press");
                string email = SignUp(play);
                // The second account skips its own profile, so the form it opens later must be
                // empty rather than holding Ann from the account before.
                play.Run("send ParentProfile PressSkip");
                LogIn(play, email, "pw1");
                play.Run("type VerificationCode " + Code(play), "send Verification MatchCode", "send Profile Press");
                Assert.True(Showing(play, "CustomizeExperienceForParent"));
                Assert.Contains("ParentFirstName  []", play.Show());
            }
        }

        [Fact]
        public void AddChildGoesOnAsItsCallerChose()
        {
            using (var play = new Play())
            {
                Verified(play);
                play.Run("send ShowAllScreens AddChildByParent");
                // Values follow ChildFields. AddAnother keeps the add form open and blank, while
                // Continue goes to MainScreen.
                Fill(play, "Add", "Kim", "Lee", "male", "7", "2", "S", "C");
                play.Run("send AddChildInfo PressContinueToSaveChildInfo AddAnother");
                Assert.True(Showing(play, "AddChildInfoScreen"));
                Assert.Contains("AddFirstName  []", play.Show());
                Fill(play, "Add", "Jo", "Lee", "female", "9", "4", "S", "C");
                play.Run("send AddChildInfo PressContinueToSaveChildInfo Continue");
                Assert.True(Showing(play, "MainScreen"));
            }
        }

        [Fact]
        public void ChildLogsInByPickingAChildAndEditsItOrCreatesTheFirst()
        {
            using (var play = new Play())
            {
                string email = Verified(play);
                play.Run("send ShowAllScreens LogOut", "send ShowAllScreens ChooseChildAsMember", "send ShowAllScreens PressLogInWithEmail");
                LogIn(play, email, "pw1");
                Assert.True(Showing(play, "MainScreen"));
                play.Run("send ParentProfile GetDataFromParent");
                Fill(play, "Child", "Kim", "Lee", "male", "7", "nursery", "S", "C");
                play.Run("send ChildProfile CustomizeInformationForChild Continue");
                // The id of the child just created, used below as the name of its button.
                string id = EmailLogin.childID;

                play.Run("send ShowAllScreens LogOut", "send ShowAllScreens ChooseChildAsMember", "send ShowAllScreens PressLogInWithEmail");
                LogIn(play, email, "pw1");
                // The child list shows one button named by the child id, with the first name as
                // its text.
                Assert.Contains("ParentPanel\n    " + id + "  (button)\n      Text  \"Kim\"", play.Show());
                play.Run("send " + id + " Press", "send ParentProfile GetDataFromParent");
                Assert.True(Showing(play, "CustomizeExperienceforChild"));
                Assert.Contains("ChildFirstName  [Kim]", play.Show());
                // Editing the age and continuing keeps the same child id, so the child is edited
                // and not created again.
                play.Run("type ChildAge 8", "send ChildProfile CustomizeInformationForChild Continue");
                Assert.Equal(id, EmailLogin.childID);
                // CurrentChildInfo loads the child into EmailLogin.childData, which shows the
                // saved age.
                play.Run("send " + id + " CurrentChildInfo");
                Assert.Equal("8", EmailLogin.childData.age);

                // In the same session, a new parent (Cancel on the code check clears the stored child)
                // creates a first child: the blank form creates it instead of editing.
                string other = SignUp(play);
                LogIn(play, other, "pw1");
                play.Run("send Verification PressCancel");
                LogIn(play, other, "pw1");
                play.Run("type VerificationCode " + Code(play), "send Verification MatchCode", "send ShowAllScreens LogOut",
                    "send ShowAllScreens ChooseChildAsMember", "send ShowAllScreens PressLogInWithEmail");
                LogIn(play, other, "pw1");
                play.Run("send ParentProfile GetDataFromParent");
                Fill(play, "Child", "Ann", "Roe", "female", "6", "nursery", "S", "C");
                play.Run("send ChildProfile CustomizeInformationForChild Continue");
                // A new id and the new first name show that the blank form created a child rather
                // than editing Kim.
                Assert.NotEqual(id, EmailLogin.childID);
                Assert.Equal("Ann", EmailLogin.childData.fName);
            }
        }

        [Fact]
        public void SerialKeyIsRefusedAndTheFieldCleared()
        {
            using (var play = new Play())
            {
                Verified(play);
                // A refused key leaves the field empty and the Next button and screen in place.
                play.Run("send ShowAllScreens LoadSerialKeyScreen", "type SerialKey ABCD-1234", "send NextButton Press");
                Assert.Equal("Serial key is not valid", Message());
                Assert.Contains("SerialKey  []", play.Show());
                Assert.Contains("NextButton  (button)", play.Show());
                Assert.True(Showing(play, "SerialKeyScreen"));
            }
        }

        /// <summary>Fills the parent form (or the add-child form) with one value replaced, submits, and
        /// returns the message, or "saved" when it went on to the server.</summary>
        static string Parent(Play play, string first, string gender)
        {
            // Clearing first stops a message from an earlier call being taken as this call's
            // result.
            ClearMessage();
            play.Run("send ShowAllScreens DoneWithSignUpbyParent", "type ParentFirstName \"" + first + "\"", "type ParentLastName Lee",
                "type ParentGender \"" + gender + "\"", "send ParentProfile ExperienceForParent Continue");
            return Showing(play, "MainScreen") ? "saved" : Message();
        }

        static string Child(Play play, int field, string value)
        {
            // Every baseline value passes the checks, so only the replaced field can cause a
            // refusal. For example, Child(play, 3, "19") types "19" into AddAge.
            string[] values = { "Kim", "Lee", "male", "7", "2", "S", "C" };
            values[field] = value;
            ClearMessage();
            play.Run("send ShowAllScreens AddChildByParent");
            Fill(play, "Add", values);
            play.Run("send AddChildInfo PressContinueToSaveChildInfo Continue");
            return Showing(play, "MainScreen") ? "saved" : Message();
        }

        [Fact]
        public void EmptyFieldsAreRefused()
        {
            using (var play = new Play())
            {
                Verified(play);
                // The two forms word the empty-field message differently, and each test expects
                // its own form's exact text.
                Assert.Equal("All Field Are mandatory", Parent(play, "", "male"));
                Assert.Equal("All Fields Are Mandatory", Child(play, 6, ""));
                // A single space counts as a filled first name.
                Assert.Equal("saved", Child(play, 0, " "));
            }
        }

        [Fact]
        public void GenderMustBeMaleOrFemaleInAnyCase()
        {
            using (var play = new Play())
            {
                Verified(play);
                Assert.Equal("Gender is not valid, Please enter Male or Female", Parent(play, "Ann", "man"));
                // A leading space makes the gender invalid, but letter case is ignored, so FEMALE
                // and MALE pass.
                Assert.Equal("Gender is not valid, Please enter Male or Female", Child(play, 2, " male"));
                Assert.Equal("saved", Child(play, 2, "FEMALE"));
                Assert.Equal("saved", Parent(play, "Ann", "MALE"));
            }
        }

        [Fact]
        public void GradeIsOneToTwelveOrAKindergartenWord()
        {
            using (var play = new Play())
            {
                Verified(play);
                // 0 and 13 fall outside 1 to 12, and "LKG" is refused because only the dotted
                // "L.K.G" is accepted.
                foreach (string bad in new[] { "0", "13", "LKG" })
                    Assert.Equal("Grade hints:nursery ,l.k.g to 12", Child(play, 4, bad));
                Assert.Equal("saved", Child(play, 4, "L.K.G"));
            }
        }

        [Fact]
        public void AgeIsAWholeNumberFromThreeToEighteen()
        {
            using (var play = new Play())
            {
                Verified(play);
                // 2 and 19 fall outside 3 to 18 and "abc" is not a number, while 18 passes because
                // the upper bound is inclusive.
                foreach (string bad in new[] { "2", "19", "abc" })
                    Assert.Equal("Age Must be between 3 to 18", Child(play, 3, bad));
                Assert.Equal("saved", Child(play, 3, "18"));
            }
        }
    }
}
