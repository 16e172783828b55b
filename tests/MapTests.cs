/*
 * Checks the map puzzle for box A: placing all ten animal pieces, the 50-unit tolerance and error
 * timing, the return of an unplaced piece after 30 seconds, and double-tap zoom. BoxA sets the
 * static login and level state before a map scene loads, and At turns MapScenes.Target into drag
 * coordinates. Animals must follow the order of Target's indices, since piece i is dropped on
 * target i.
 */
using KubePlayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class MapTests
    {
        static readonly string[] Animals = { "Lion", "Tiger", "Elephant", "Giraffe", "Zebra", "Panda", "Kangaroo", "Camel", "Bear", "Penguin" };

        /// <summary>The screen point of piece i's target on the unzoomed map, moved by (dx, 0).</summary>
        static string At(int i, float dx = 0)
        {
            Vector3 t = MapScenes.Target(i);
            // Adds 760 to x and 360 to y. For example, a target of (10, -20) with dx 5 gives "775
            // 340".
            return (760 + t.x + dx) + " " + (360 + t.y);
        }

        /// <summary>What ShowAllScreens.LoadQuestionsSet sets for box A in try-out before its SceneLoad.</summary>
        static void BoxA()
        {
            EmailLogin.currentUserId = "0";
            EmailLogin.IndexOfScanScene = 3;
            LoadMapLevels.SetCount(10);
        }

        /// <summary>
        /// Reads the alpha of the piece's image on the map. It is 0.3 after a miss and 1 once the
        /// piece is placed.
        /// </summary>
        static float Alpha(string target) { return Play.Find("Map").transform.Find(target).GetComponent<Image>().color.a; }

        [Fact]
        public void WholeMapShowsHurrahAndTheNextVisitOpensFlappyBird()
        {
            using (var play = new Play())
            {
                BoxA();
                play.Run("send ShowAllScreens PressTryUsOutbySignUp", "send ShowAllScreens KubeGame", "send ShowAllScreens SceneLoad Animal", "wait 1");
                Assert.Equal("MAPAnimal", Application.loadedLevelName);
                for (int i = 0; i < Animals.Length; i++)
                {
                    Assert.DoesNotContain("HurrahScreen", play.Show());
                    // The Hurrah screen must not appear until the last piece is placed.
                    play.Run("send " + Animals[i] + " SelectImage", "drag " + Animals[i] + " " + At(i));
                }
                Assert.Contains("HurrahScreen", play.Show());
                // Completing the map sets SceneA to 4, so the next Animal load opens
                // FlappyBirdForest.
                Assert.Equal(4, PlayerPrefs.GetInt("SceneA"));
                play.Run("send GameManager PlayGamePressed LoginScene", "send ShowAllScreens KubeGame");
                Assert.Contains("FlappyBirdForest", play.Run("send ShowAllScreens SceneLoad Animal", "wait 1"));
            }
        }

        [Fact]
        public void PieceIsPlacedWithin50OfItsTargetElseTheErrorShowsFor1Point5Seconds()
        {
            using (var play = new Play())
            {
                BoxA();
                play.Run("load MAPAnimal", "send Lion Press");
                Assert.Equal("Lion", Play.Find("StateText").GetComponent<Text>().text);
                // A drop 55 right of the target misses, shows the error and leaves alpha at 0.3,
                // compared to 3 decimals.
                play.Run("drag Lion " + At(0, 55));
                Assert.True(Play.Find("ErrorMessage").activeSelf);
                Assert.Equal(0.3f, Alpha("Lion"), 3);
                // A second miss one second later restarts the 1.5 second display. The error is
                // still shown 1 second after it and gone 1.6 seconds after it.
                play.Run("wait 1", "drag Lion " + At(1));
                play.Run("wait 1");
                Assert.True(Play.Find("ErrorMessage").activeSelf);
                play.Run("wait 0.6");
                Assert.False(Play.Find("ErrorMessage").activeSelf);
                // A drop 45 off is within 50, so the piece is placed. The count becomes 1, the
                // prompt resets and the map holds one Lion image.
                play.Run("drag Lion " + At(0, 45));
                Assert.Equal(1f, Alpha("Lion"));
                Assert.Equal(1, GameManager.instance.currentCountOfPlacedObjects);
                Assert.Equal("Select Image", Play.Find("SelectText").GetComponent<Text>().text);
                Assert.Single(Play.Find("Map").GetComponentsInChildren<Image>(), im => im.name == "Lion");
            }
        }

        [Fact]
        public void UnplacedPieceGoesBackToTheListAfter30Seconds()
        {
            using (var play = new Play())
            {
                BoxA();
                // Selecting Bear while Tiger is out leaves Tiger as the dragged piece and Bear in
                // the list. After 31 seconds Tiger is back in the list, usable and without
                // DragOnly, and Bear can then be selected.
                play.Run("load MAPAnimal", "send Tiger SelectImage", "send Bear SelectImage", "wait 29");
                Assert.Equal("Tiger", Object.FindObjectOfType<DragOnly>().name);
                Assert.Equal(Play.Find("ScrollListObjects").transform, Play.Find("Bear").transform.parent);
                play.Run("wait 2");
                Transform tiger = Play.Find("ScrollListObjects").transform.Find("Tiger");
                Assert.True(tiger.GetComponent<Button>().interactable);
                Assert.Null(tiger.GetComponent<DragOnly>());
                Assert.Equal("Select Image", Play.Find("SelectText").GetComponent<Text>().text);
                play.Run("send Bear SelectImage");
                Assert.Equal("Bear", Play.Find("StateText").GetComponent<Text>().text);
            }
        }

        [Fact]
        public void DoubleTapZoomsTheMapAndTimerInAndOutAndPutsThePieceBack()
        {
            using (var play = new Play())
            {
                BoxA();
                // The wait separates the drag from the double tap. Zooming in scales the map to 2
                // and the timer to 1.5, moves the list below -1000 and puts the dragged piece back
                // at StatePosition. A second double tap restores both scales to 1 and the list to
                // (-520, 0, 0).
                play.Run("load MAPAnimal", "wait 1", "send Lion SelectImage", "drag Lion 100 100", "wait 1", "tap", "tap");
                Assert.Equal(2f, Play.Find("Map").transform.localScale.x);
                Assert.Equal(1.5f, Play.Find("Timer").transform.localScale.x);
                Assert.True(Play.Find("ScrollingPanel").transform.localPosition.y < -1000);
                Assert.Equal(Play.Find("StatePosition").transform.position, Object.FindObjectOfType<DragOnly>().transform.position);
                play.Run("wait 1", "tap", "tap");
                Assert.Equal(1f, Play.Find("Map").transform.localScale.x);
                Assert.Equal(1f, Play.Find("Timer").transform.localScale.x);
                Assert.Equal(new Vector3(-520, 0, 0), Play.Find("ScrollingPanel").transform.localPosition);
                // With dragOnSurfaces off, the compass lands exactly at the pointer.
                Play.Find("Compass").GetComponent<DragMe>().dragOnSurfaces = false;
                play.Run("drag Compass 300 200");
                Assert.Equal(new Vector3(300, 200, 0), Play.Find("Compass").transform.position);
            }
        }
    }
}
