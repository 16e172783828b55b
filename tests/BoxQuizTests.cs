/*
 * Drives the game through Play scripts of load, send and wait commands to check the box screens,
 * the quiz in KubeGamePlay, saved progress, and which user can open boxes and maps. Box shows the
 * Kube game screen and presses one box, OpenQuiz reaches an open quiz as a try-out parent, and
 * Answer clicks an option by comparing the option texts with QuizManager's correct answer. Shown
 * finds the on-screen question in QuizManager.questionSet, and the tests read correctAnswer,
 * answerSet and tagList at that same index, so those lists must stay in step. Scene loads are
 * detected by searching the text that Run returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class BoxQuizTests
    {
        /// <summary>
        /// Accepts either form in which a loaded scene can appear in Run output. The newline after
        /// the "[scene]" form stops a name from matching a longer scene name that begins with it.
        /// </summary>
        static bool Loaded(string output, string scene)
        {
            return output.Contains("[scene] " + scene + "\n") || output.Contains("Scene '" + scene + "'");
        }

        static string Box(Play play, string box)
        {
            // The 3.5 second wait gives a scene load started by the box time to happen, so the
            // returned output already records it.
            return play.Run("send ShowAllScreens KubeGame", "send Box" + box + " Press", "wait 3.5");
        }

        /// <summary>Try-out as a parent, box A (Bear questions), then KubeGamePlay with the quiz opened.</summary>
        static void OpenQuiz(Play play)
        {
            play.Run("send ShowAllScreens PressTryUsOutbySignUp");
            Box(play, "A");
            // The one second wait lets KubeGamePlay start before the quiz button is pressed.
            play.Run("load KubeGamePlay", "wait 1", "send QuizButton Press");
        }

        static string Text(string name) { return Play.Find(name).GetComponent<Text>().text; }
        /// <summary>
        /// Works only when the Question text is exactly one of the entries in questionSet.
        /// </summary>
        static int Shown() { return QuizManager.questionSet.IndexOf(Text("Question")); }

        /// <summary>Clicks an option that is (or is not) the shown question's answer.</summary>
        static void Answer(Play play, bool right)
        {
            string correct = QuizManager.correctAnswer[Shown()];
            // Options are numbered 1 to 4, and First takes the lowest one whose match with the
            // correct answer equals right. With right false this clicks the first wrong option; if
            // no option qualifies, First throws.
            int i = Enumerable.Range(1, 4).First(n => (Text("OptionText" + n) == correct) == right);
            play.Run("send Option" + i + " Press");
        }

        /// <summary>
        /// Tests use the clip name on QuizManager's AudioSource to tell a right answer from a wrong
        /// one.
        /// </summary>
        static string Clip() { return Play.Find("QuizManager").GetComponent<AudioSource>().clip.name; }

        [Fact]
        public void TryOutChildReachesKubeMapAndScanBox()
        {
            using (var play = new Play())
            {
                // A child taking the try-out through login and then box C should select the KUBE
                // game and load MAPMOI.
                play.Run("send ShowAllScreens ChooseChildAsMember", "send ShowAllScreens PressTryUsOutbyLoginUp");
                string output = Box(play, "C");
                Assert.Equal(GameSelection.Game.KUBE, GameSelection.gameSelected);
                Assert.True(Loaded(output, "MAPMOI"), output);
                play.Run("load LoginScene");
                Assert.DoesNotContain("Exception", play.Run("send ShowAllScreens ChooseWhichSceneToUnlock E", "wait 3"));
                play.Run("send ShowAllScreens ScanGame");
                // Pressing ScanGame should list BoxScreenScan on its own indented line in Show and
                // switch the selection to SCAN. Box D then loads ScanGame with the folder
                // "Shapes".
                Assert.Contains("\n  BoxScreenScan\n", play.Show());
                Assert.Equal(GameSelection.Game.SCAN, GameSelection.gameSelected);
                output = play.Run("send BoxD Press", "wait 3.5");
                Assert.Contains("[scene] ScanGame\n", output);
                Assert.Equal("Shapes", ScanSceneSaveSelection.scanGameFolderName);
            }
        }

        [Fact]
        public void QuizInKubeGamePlayShowsTheBoxQuestionAtFirstOpen()
        {
            using (var play = new Play())
            {
                OpenQuiz(play);
                // Box A's quiz holds five questions, one of them about bears. Opening it hides the
                // HUD.
                Assert.Equal(5, QuizManager.questionSet.Count);
                Assert.Contains("What do bears do in winter?", QuizManager.questionSet);
                Assert.True(Play.Find("QuestionScreen").activeInHierarchy);
                Assert.False(Play.Find("HUD").activeInHierarchy);
                // Both sides are sorted, so the check does not depend on the order in which
                // options appear on screen.
                string[] options = Enumerable.Range(1, 4).Select(n => Text("OptionText" + n)).OrderBy(s => s).ToArray();
                Assert.Equal(QuizManager.answerSet[Shown()].Split(':').OrderBy(s => s), options);
            }
        }

        [Fact]
        public void AnswersUpdateSavedProgressThatProgressShowShows()
        {
            // Clears the private static ProgressRecord instance by reflection before Play starts,
            // so progress left by an earlier test does not carry into this one.
            typeof(ProgressRecord).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var play = new Play())
            {
                OpenQuiz(play);
                // Each tag is read before its answer because a right answer removes the shown
                // question from questionSet.
                string wrongTag = QuizManager.tagList[Shown()];
                Answer(play, false);
                string rightTag = QuizManager.tagList[Shown()];
                Answer(play, true);
                play.Run("send QuizButton Press");
                // A tag is a 1-based index into names: tag "1" reads valueHOTS and tag "5" reads
                // valueV. The wrong answer's category must show 0% and the right one's 100%.
                string[] names = { "HOTS", "PS", "EA", "CR", "V" };
                play.Run("send Progress ShowProgress");
                Assert.Equal("0%", Text("value" + names[int.Parse(wrongTag) - 1]));
                Assert.Equal("100%", Text("value" + names[int.Parse(rightTag) - 1]));
                // The report saved under the current user id plus "ProgressReport" must hold the
                // five shown values in the same order.
                var saved = EncodeData.Instance.Decode<OfflineDataManager.ProgressReport>(EmailLogin.currentUserId + "ProgressReport");
                Assert.Equal(new[] { Text("valueHOTS"), Text("valuePS"), Text("valueEA"), Text("valueCR"), Text("valueV") },
                    new[] { saved.progressHOTS, saved.progressPS, saved.progressEA, saved.progressCR, saved.progressV });
            }
        }

        [Fact]
        public void RightRemovesWrongKeepsRoundEndsAndLastQuestionDisablesQuiz()
        {
            using (var play = new Play())
            {
                OpenQuiz(play);
                // A wrong answer plays WrongAnswer and leaves both the score and the five
                // questions unchanged. A right answer adds 100 and removes its question, leaving
                // four.
                int score = KubeGameManager.scores;
                Answer(play, false);
                Assert.Equal("Sounds/WrongAnswer", Clip());
                Assert.Equal(5, QuizManager.questionSet.Count);
                Assert.Equal(score, KubeGameManager.scores);
                string question = Text("Question");
                Answer(play, true);
                Assert.Equal("Sounds/RightAnswer", Clip());
                Assert.Equal(score + 100, KubeGameManager.scores);
                Assert.DoesNotContain(question, QuizManager.questionSet);
                Assert.Equal(4, QuizManager.questionSet.Count);

                // Three more right answers leave one question. The round then ends: QuestionScreen
                // hides, HUD and camera show, and the button stays usable because a question
                // remains.
                for (int i = 0; i < 3; i++) Answer(play, true);
                Assert.False(Play.Find("QuestionScreen").activeInHierarchy);
                Assert.True(Play.Find("HUD").activeInHierarchy && Play.Find("PanningCamera").activeInHierarchy);
                Assert.Single(QuizManager.questionSet);
                Assert.True(Play.Find("QuizButton").GetComponent<Button>().interactable);

                // Answering the last question empties questionSet and disables QuizButton, while
                // the HUD stays shown.
                play.Run("send QuizButton Press");
                Answer(play, true);
                Assert.Empty(QuizManager.questionSet);
                Assert.False(Play.Find("QuizButton").GetComponent<Button>().interactable);
                Assert.True(Play.Find("HUD").activeInHierarchy);
            }
        }

        [Fact]
        public void BoxesOpenAndMapsCountOnlyForTheUserWhoseIdTheyHold()
        {
            using (var play = new Play())
            {
                // For user 42 with lock list {"3"}, openSceneA is expected to be 43. Box A then
                // opens MAPAnimal, while box B leads to the serial key screen.
                EmailLogin.currentUserId = "42";
                var screens = Play.Find("ShowAllScreens").GetComponent<ShowAllScreens>();
                screens.checkWhichLockToOpen(new List<string> { "3" }, "Email");
                Assert.Equal(43, PlayerPrefs.GetInt("openSceneA"));
                Box(play, "B");
                Assert.Contains("\n  SerialKeyScreen\n", play.Show());
                Assert.True(Loaded(Box(play, "A"), "MAPAnimal"));

                play.Run("load LoginScene");
                // With maps "3" and "2" completed, box A goes straight to FlappyBirdForest and not
                // to FlappyBirdWOW.
                Play.Find("ShowAllScreens").GetComponent<ShowAllScreens>().checkWhichMapIsCompleted(new List<string> { "3", "2" });
                string output = Box(play, "A");
                Assert.True(Loaded(output, "FlappyBirdForest") && !Loaded(output, "FlappyBirdWOW"), output);

                play.Run("load LoginScene");
                // The stored unlock does not carry over to user 41, so box A asks for a serial
                // key. The static id is then set back to "0" for later tests.
                EmailLogin.currentUserId = "41";
                Box(play, "A");
                Assert.Contains("\n  SerialKeyScreen\n", play.Show());
                EmailLogin.currentUserId = "0";
            }
        }
    }
}
