/*
 * Drives the login scene through Play, sending named methods to ShowAllScreens and checking the
 * screen tree text that Play.Show returns. The tests check which screen appears at start, how back
 * presses walk the screen stack down to the choose-parent-or-child screen, and how the try-out
 * flag is written to PlayerPrefs, read back when the scene reloads, and cleared by logout or email
 * login.
 */
using Xunit;

namespace Kube.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void StartShowsSignUpThenLoginOptionsBackAndTryOut()
        {
            using (var play = new Play())
            {
                // Each name is matched with a leading newline, two spaces and a trailing newline,
                // so only a whole line of the shown tree counts, not a longer name that contains
                // it.
                Assert.Contains("\n  ChooseSignupForParent\n", play.Show());
                play.Run("send ShowAllScreens PressLogInByParentOnSignWithEmailScreen");
                Assert.Contains("\n  ChooseLoginScreenOption\n", play.Show());
                play.Run("send ShowAllScreens PressbackButton");
                Assert.Contains("\n  ChooseSignupForParent\n", play.Show());
                play.Run("send ShowAllScreens PressTryUsOutbySignUp");
                Assert.Contains("\n  MainScreen\n", play.Show());
                // The try-out press from the sign-up screen also shows a quoted message. After
                // three simulated seconds, no MessageBox is left in the tree.
                Assert.Contains("\"Add Atleast One Child Or login As Parent\"", play.Show());
                play.Run("wait 3");
                Assert.DoesNotContain("MessageBox", play.Show());
            }
        }

        [Fact]
        public void BackWalksTheStackAndStopsWhenEmpty()
        {
            using (var play = new Play())
            {
                // Pushes three screens: login option, email login and forgot password. Each back
                // press below pops one, so the third back press reaches the sign-up choice.
                play.Run("send ShowAllScreens PressLogInByParentOnSignWithEmailScreen", "send ShowAllScreens PressLogInWithEmail",
                    "send ShowAllScreens PressForgotPassword");
                Assert.Contains("\n  ForgotPasswordScreen\n", play.Show());
                play.Run("send ShowAllScreens PressbackButton");
                Assert.Contains("\n  LogInWithEmailScreen\n", play.Show());
                play.Run("send ShowAllScreens PressbackButton", "send ShowAllScreens PressbackButton");
                Assert.Contains("\n  ChooseSignupForParent\n", play.Show());
                // The first entry is the choose-parent-or-child screen pushed by Start; below it the stack is empty.
                play.Run("send ShowAllScreens PressbackButton", "send ShowAllScreens PressbackButton");
                Assert.Contains("\n  ChooseParentOrChildScreen\n", play.Show());
            }
        }

        [Fact]
        public void TryOutFlagIsStoredAndRestoredByTheNextLoad()
        {
            using (var play = new Play())
            {
                play.Run("send ShowAllScreens PressTryUsOutbySignUp");
                // The try-out press stores 1 under isPressedTryUsOut, and the main screen then
                // shows the home button instead of logout.
                Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("isPressedTryUsOut"));
                Assert.Contains("HomeButton", play.Show());
                Assert.DoesNotContain("LogoutButton", play.Show());
                // Reloading the scene must restore the static flag from PlayerPrefs. Test
                // parallelization is off for the assembly because statics like this one stay set
                // between tests in the same process.
                play.Run("load LoginScene");
                Assert.True(ShowAllScreens.isPressedTryUsOut);
                // Logging out and then calling TryUsOutCheck with false resets the stored flag to
                // 0 and brings back the logout button in place of home.
                play.Run("send ShowAllScreens LogOut", "send ShowAllScreens TryUsOutCheck false");
                Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("isPressedTryUsOut"));
                Assert.True(Play.Find("LogoutButton").activeSelf);
                Assert.False(Play.Find("HomeButton").activeSelf);
                play.Run("send ShowAllScreens PressTryUsOutOnCustomYourExperienceForParent");
                Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("isPressedTryUsOut"));
                // A successful email login clears the flag again after the customise-experience
                // try-out press set it.
                play.Run("send ShowAllScreens LogInWithEmailSuccessfull");
                Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("isPressedTryUsOut"));
                Assert.True(Play.Find("LogoutButton").activeSelf);
            }
        }
    }
}
