/*
 * Runs the Flappy levels through Play scripts to check story and tutorial, scoring, obstacle and
 * coin recycling, death and Save Me, the science riddle, sharing and level selection. Level resets
 * three static flags. Unless a story is wanted, it marks the level's storyboard as seen for the
 * current user and presses Play, so the test starts in flight. Fly keeps the jet up by tapping
 * whenever it sinks below y -1, one 0.04 second step at a time. Put changes only x, which the
 * recycling test uses to push movers past the left edge.
 */
using System.IO;
using System.Linq;
using KubePlayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class FlappyTests
    {
        /// <summary>A fresh launch (statics as a new process has them) into a level: flying at once,
        /// its storyboard seen, unless story is set.</summary>
        static Play Level(string scene, bool story = false)
        {
            ScoreManager.touchFlag = false; UIManager.IsCallByRestart = false; JetController.isclicked = false;
            var play = new Play();
            // The key is StoryBoard, the scene and the user id joined. With story set, the test
            // waits 0 and steps through the story itself.
            if (!story) PlayerPrefs.SetInt("StoryBoard" + scene + EmailLogin.currentUserId, 1);
            play.Run("load " + scene, story ? "wait 0" : "send PlayButton Press");
            return play;
        }

        /// <summary>Taps whenever the jet sinks below -1, as a player keeps it in the air.</summary>
        static void Fly(Play play, float seconds)
        {
            // One second of flight is about 25 steps, and each step is a tap or a 0.04 second
            // wait.
            for (float t = 0; t < seconds; t += 0.04f) play.Run(Y("jet") < -1 ? "tap" : "wait 0.04");
        }

        static float X(string name) { return Play.Find(name).transform.position.x; }
        static float Y(string name) { return Play.Find(name).transform.position.y; }
        static string Said(string name) { return Play.Find(name).GetComponentInChildren<Text>().text; }
        static bool Shown(string name) { return Play.Find(name).activeInHierarchy; }
        static string Sprite(string name) { return Play.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
        static void Put(string name, float x) { Play.Find(name).transform.position = new Vector3(x, Y(name)); }
        /// <summary>
        /// The jet's collider is off during the tutorial and while Save Me blinks.
        /// </summary>
        static bool Collider { get { return Play.Find("jet").GetComponent<PolygonCollider2D>().enabled; } }

        [Fact]
        public void StartChoosesPlayerStepsStoryAndTutorialThenHandsOverTheJet()
        {
            EmailLogin.IndexOfScanScene = 3; // box A, as LoadQuestionsSet sets it
            using Play play = Level("FlappyBirdForest", true);
            // Choosing the girl gives the jet the JetGirl sprite and hides the chooser. Four
            // presses of StoryMessages close the story, then two presses of NextButton close the
            // instructions.
            play.Run("send GirlButton Press", "send StartButton Press");
            Assert.True(Sprite("jet") == "Flappy/JetGirl" && !Shown("ChoosePlayerPanel"));
            Assert.Contains("I love animals", Said("MessageText"));
            for (int i = 0; i < 4; i++) play.Run("send StoryMessages Press");
            Assert.False(Shown("StoryMessages"));
            Assert.StartsWith("Tap to take control", Said("InstructionText"));
            play.Run("send NextButton Press", "send NextButton Press");
            Assert.False(Shown("Instructions"));

            play.Run("send PlayButton Press");
            Assert.True(Shown("TutorialPanel") && !Collider);
            // Each tutorial step hides the panel and flies 1.1 seconds plus 0.2 per step (1.1 for
            // the first, 2.1 for the sixth). The tap message must then begin with that step's
            // text.
            string[] said = { "Let’s try doing it;", "Well done", "Hit the shape", "Oh oh!", "Collect this shape", "Bravo!!" };
            for (int i = 0; i < 6; i++)
            {
                play.Run("send TutorialPanel Press");
                Assert.False(Shown("TutorialPanel"));
                Fly(play, 1.1f + 0.2f * i);
                Assert.StartsWith(said[i], Said("TapMessages"));
            }
            play.Run("send TutorialPanel Press");
            Assert.False(Shown("TutorialPanel"));
            // After the last panel the player has control, with isclicked set and the collider on.
            Assert.True(JetController.isclicked && Collider);

            // Retry keeps the chosen sprite and does not show the storyboard again.
            play.Run("send UiManager Retry");
            Assert.Equal("Flappy/JetGirl", Sprite("jet"));
            Assert.DoesNotContain("StoryBoard Canvas", play.Show());
        }

        [Fact]
        public void FlyingScoresCollectsPausesAndEndsOnAnObstacle()
        {
            using Play play = Level("FlappyBirdCity");
            float crane = X("Crane");
            Fly(play, 1);
            // In one second of flight the crane moves left by more than 1.5 units, and a tap gives
            // an upward speed above 4.
            Assert.True(X("Crane") < crane - 1.5f);
            play.Run("tap");
            Assert.True(Play.Find("jet").GetComponent<Rigidbody2D>().velocity.y > 4);
            // A score line is worth 100 and a coin 1. After the coin is collected, coin1 lies to
            // the right of coin4.
            play.Run("contact jet ScoreLine1", "contact jet coin1");
            Assert.Equal("100", Said("gameScore"));
            Assert.Equal("1", Said("coinScore"));
            Assert.True(X("coin1") > X("coin4"));

            play.Run("send PauseButton Press", "wait 1");
            float y = Y("jet");
            Assert.True(Shown("PauseScreen"));
            play.Run("wait 1");
            // While paused, the jet's height does not change over a second.
            Assert.Equal(y, Y("jet"));
            play.Run("send ResumeButton Press");
            Assert.True(JetController.isclicked && !Shown("PauseScreen"));

            // Game over appears between 0.4 and 0.6 seconds after the crane is hit. Retry resets
            // gameScore and shows MainScreen without the player chooser.
            play.Run("contact jet Crane", "wait 0.4");
            Assert.False(Shown("GameOver"));
            play.Run("wait 0.2");
            Assert.Equal("Score :100", Said("Score"));
            play.Run("send RetryButton Press");
            Assert.True(ScoreManager.gameScore == 0 && Shown("MainScreen") && !Shown("ChoosePlayerPanel") && !Shown("GameOver"));
        }

        [Fact]
        public void TheFlagComesAtAThousandAndPassingItFinishesTheLevel()
        {
            using Play play = Level("FlappyBirdForest");
            // Contacts other than jet against a score line score nothing, and no FinishLine exists
            // yet.
            play.Run("contact coin1 ScoreLine1", "contact Flag jet");
            Assert.Equal(0, ScoreManager.gameScore);
            Assert.Null(Play.Find("Flag").GetComponent<FinishLine>());
            // Twelve score lines, cycling 1 to 4, give 1200. The Flag then has exactly one
            // FinishLine and an enabled collider.
            for (int i = 0; i < 12; i++) play.Run("contact jet ScoreLine" + (i % 4 + 1));
            Assert.Equal("1200", Said("gameScore"));
            Assert.Single(Play.Find("Flag").GetComponents<FinishLine>());
            Assert.True(Play.Find("Flag").GetComponent<BoxCollider2D>().enabled);
            play.Run("contact jet coin2");
            // Seven seconds of flight reach the flag. Finishing stops and freezes the jet, saves
            // 1200 points and 1 coin, and loads KubeGamePlay about four seconds later.
            Fly(play, 7);
            Assert.Equal("Level Complete", Said("FinishMsg"));
            Assert.True(!JetController.isclicked && Play.Find("jet").GetComponent<Rigidbody2D>().isKinematic);
            Assert.True(PlayerPrefs.GetInt("gameScore") == 1200 && PlayerPrefs.GetInt("coinCount") == 1);
            Assert.Contains("KubeGamePlay", play.Run("wait 2", "wait 2.1"));
        }

        [Fact]
        public void MoversRecycleInRingOrderUntilTheFinish()
        {
            // f is the 1280x720 aspect over the 1024x768 aspect: 1.25 / 0.9375 = 1.333. It scales
            // the expected spacings.
            float f = 1280f / 1024 / (720f / 768);
            using Play play = Level("FlappyBirdCity");
            var obstacles = Kit.Children(Play.Find("Obstacles"));
            for (int i = 0; i < 6; i++)
            {
                // The four obstacles form a ring. o is pushed off screen, last is the one before
                // it and other the one before that; for i = 0 that is o = 0, last = 3, other = 2.
                // o must reappear 3.9 to 6 units right of last, while other, not yet due, stays
                // off screen until it is put back at 5.
                GameObject o = obstacles[i % 4], last = obstacles[(i + 3) % 4], other = obstacles[(i + 2) % 4];
                Put(other.name, -9.5f);
                Put(o.name, -9.5f);
                play.Run("wait 0.02");
                Assert.InRange(X(o.name) - X(last.name), 3.9f, 6f);
                Assert.True(X(other.name) < -9);
                float y = Y(o.name);
                // Heights by obstacle: Crane at -0.63, hanging_obstacle within 1.3 to 3, Light at
                // -0.53 or 1.12. Others are not checked.
                Assert.True(o.name == "Crane" ? y == -0.63f : o.name == "hanging_obstacle" ? y >= 1.3f && y <= 3 : o.name != "Light" || y == -0.53f || y == 1.12f);
                Put(other.name, 5);
            }
            // After ten score lines, Light pushed off screen stays there. A hidden coin1 is shown
            // again 2f to 6f right of coin4, with y in -3 to 3.
            for (int i = 0; i < 10; i++) play.Run("contact jet ScoreLine1");
            Put("Light", -9.5f);
            Play.Find("coin1").SetActive(false);
            Put("coin1", -9.5f);
            play.Run("wait 0.1");
            Assert.True(X("Light") < -9.5f && Shown("coin1"));
            Assert.InRange(X("coin1") - X("coin4"), 2 * f - 0.1f, 6 * f + 0.1f);
            Assert.InRange(Y("coin1"), -3, 3);
            // For each row, pushing its first element off screen puts it one step, within 0.1, to
            // the right of the row's last element. vine1 must land between y -3 and -2.5.
            foreach (var (scene, row, n, step) in new[] { ("FlappyBirdCity", "building", 4, 6 * f), ("FlappyBirdWOW", "water", 3, 8 * f),
                ("FlappyBirdForest", "tree", 4, 6.56f * f), ("FlappyBirdForest", "vine", 4, 5.76f * f), ("FlappyBirdForest", "uppervine", 4, 6.5f * f), ("FlappyBirdForest", "platform", 3, 7f) })
            {
                using Play next = Level(scene);
                Put(row + 1, -9.5f);
                next.Run("wait 0.02");
                Assert.InRange(X(row + 1) - X(row + n), step - 0.1f, step + 0.1f);
                Assert.True(row != "vine" || Y("vine1") >= -3 && Y("vine1") <= -2.5f);
            }
        }

        [Fact]
        public void DyingByHeightOrObstacleAndSaveMeBlinkingWithoutCollider()
        {
            using Play play = Level("FlappyBirdCity");
            // Touching the background does not end the flight.
            play.Run("contact jet Background");
            Assert.True(JetController.isclicked);
            // At y 5.5 the jet is too high. Control and the pause button stop at once, and game
            // over shows half a second later with the collider off.
            Play.Find("jet").transform.position = new Vector3(-5, 5.5f);
            play.Run("wait 0.02");
            Assert.False(JetController.isclicked || Play.Find("PauseButton").GetComponent<Button>().interactable || Shown("GameOver"));
            play.Run("wait 0.5");
            Assert.True(Shown("GameOver") && !Collider);

            // Save Me and a tap resume the flight. Over 20 crane contacts the sprite both shows
            // and hides and the jet survives. After 2.6 seconds the collider and flame return, so
            // the crane ends the game again.
            play.Run("send SaveMeButton Press", "tap");
            Assert.True(JetController.isclicked && !Shown("GameOver"));
            bool seen = false, hidden = false;
            for (int i = 0; i < 20; i++)
            {
                play.Run("contact jet Crane");
                bool on = Play.Find("jet").GetComponent<SpriteRenderer>().enabled;
                seen |= on; hidden |= !on;
            }
            Assert.True(seen && hidden && JetController.isclicked);
            Fly(play, 2.6f);
            Assert.True(Collider && Play.Find("Flame").GetComponent<SpriteRenderer>().enabled);
            play.Run("contact jet Crane", "wait 0.5");
            Assert.True(Shown("GameOver") && !JetController.isclicked);
            play.Run("send HomeButton Press");
            // Home sets IsCallByRestart and returns to MainScreen.
            Assert.True(UIManager.IsCallByRestart && Shown("MainScreen") && !Shown("GameOver"));
        }

        [Fact]
        public void RiddleMarksTheRightShapeAndAWrongShapeTakesACoin()
        {
            using Play play = Level("FlappyBirdScience");
            Assert.False(string.IsNullOrEmpty(Said("QuestionText")));
            var shapes = Kit.Children(Play.Find("Collectables"));
            // The right shape is the one tagged Coins. Hitting it gives a coin and hides the
            // question. Each wrong shape after that leaves the count at 0, so a second one does
            // not lower it further.
            GameObject right = shapes.First(s => s.tag == "Coins");
            play.Run("send ContinueButton Press", "contact jet " + right.name);
            Assert.Equal("1", Said("coinScore"));
            Assert.False(Shown("QuestionPanel"));
            for (int i = 0; i < 2; i++)
            {
                play.Run("contact jet " + shapes.First(s => s.activeSelf && s.tag != "Coins").name);
                Assert.Equal("0", Said("coinScore"));
            }
        }

        [Fact]
        public void ShareScoresSharesTheSavedScoreAndTheScreenshot()
        {
            using Play play = Level("FlappyBirdCity");
            // Ten ScoreLine2 contacts make 1000 before the flag is hit. Sharing must report the
            // PNG under persistentDataPath with that score, and the file must exist.
            for (int i = 0; i < 10; i++) play.Run("contact jet ScoreLine2");
            play.Run("contact jet Flag");
            string file = Path.Combine(Application.persistentDataPath, "FlappyScore.png");
            Assert.Contains("[share] file://" + file + " \"I have made 1000 Scores.\"", play.Run("send UiManager ShareScores"));
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void TheChosenNameShowsOnTheButtonAndLoadLevelResetsTheFlags()
        {
            using Play play = Level("FlappyBirdCity");
            // The chosen name stays on the button after Retry. LoadGameLevel 9 is expected to load
            // FlappyBirdForest, clear both flags and show the player chooser.
            play.Run("send SceneSelection FlappyBirdNamesSelection Jungle Jet", "send UiManager Retry", "wait 0.02");
            Assert.Equal("Jungle Jet", Said("GameNameButton"));
            play.Run("send UiManager PlayAfterPause", "send SceneSelection LoadGameLevel 9");
            Assert.Equal("FlappyBirdForest", Application.loadedLevelName);
            Assert.False(UIManager.IsCallByRestart || JetController.isclicked);
            Assert.True(Shown("ChoosePlayerPanel"));
        }
    }
}
