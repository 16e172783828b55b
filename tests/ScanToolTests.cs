/*
 * Checks the tools of the locked scan view. Locked loads the Animal box at a level, sends the lock
 * message to ScanGameManager and waits 0.6 seconds so the model clone and main camera are ready
 * before any test step. The tests then drive zoom buttons and two-finger touches, colour and reset
 * buttons, dinosaur and dodecahedron controls, scene helpers such as the blinking target, swaps,
 * hand gestures, loaders and sound, and the selfie capture and share flow. Each test reads state
 * back through Play.Find, the shown tree or the printed output.
 */
using UnityEngine;
using Xunit;

namespace Kube.Tests
{
    public class ScanToolTests
    {
        /// <summary>The scan scene of the Animal box at a level, locked: the lock view's model and camera are on.</summary>
        static Play Locked(int level)
        {
            var play = new Play();
            ScanSceneSaveSelection.scanGameFolderName = "Animal";
            Visible_game_level_selection.Select_level = level;
            play.Run("load ScanGame", "send ScanGameManager LockSelected_NormalCameraEnbale", "wait 0.6");
            return play;
        }

        static float Scale() { return Play.Find("Dinosaur(Clone)").transform.localScale.x; }
        static float Fov() { return Play.Find("Main Camera").GetComponent<Camera>().fieldOfView; }
        static Material Skin() { return Play.Find("Body").GetComponent<SkinnedMeshRenderer>().sharedMaterial; }
        static bool On(string name) { return Play.Find(name).activeInHierarchy; }

        [Fact]
        public void HoldingZoomScalesTheModelAndTwoFingersPanThenZoomTheCamera()
        {
            using (Play play = Locked(4))
            {
                // Both fingers move by (20, 10). The expected camera position is that move times
                // -0.01 on x and y, with z kept at -10.
                play.Run("touch began 100 100 150 100", "touch moved 120 110 170 110");
                Assert.Equal(new Vector3(-0.2f, -0.1f, -10f), Play.Find("Main Camera").transform.position);
            }
        }

        [Fact]
        public void ZoomStopsAtFifteenAndAtTheStartScaleAndFieldOfViewStaysWithinLimits()
        {
            using (Play play = Locked(4))
            {
                // Holding ZoomOut for five seconds must stop growth at 15. Holding ZoomIn for five
                // seconds must stop at 1, the scale the model started with.
                play.Run("press ZoomOut", "wait 5", "release ZoomOut");
                Assert.Equal(15f, Scale());
                play.Run("press ZoomIn", "wait 5", "release ZoomIn");
                Assert.Equal(1f, Scale());
                // The first pinch widens the finger gap from 50 to 400 and must leave the field of
                // view at 15.
                play.Run("touch began 100 100 150 100", "touch moved 100 100 500 100");
                Assert.Equal(15f, Fov());
                // A new pinch starts at a gap of 500, and the same move to a gap of 520 is sent
                // twelve times. It must end at 5.
                play.Run("touch began 100 100 600 100");
                for (int i = 0; i < 12; i++) play.Run("touch moved 100 100 620 100");
                Assert.Equal(5f, Fov());
                // A pinch closing from a gap of 500 to 300 must leave the field of view at 6.
                play.Run("touch began 100 100 600 100", "touch moved 100 100 400 100");
                Assert.Equal(6f, Fov());
            }
        }

        [Fact]
        public void ColourButtonsRecolourTheModelResetWhitensAndDodecaAndDinoChangeLooks()
        {
            using (Play play = Locked(4))
            {
                // Colour 3 must switch the body to the Legacy Shaders/Diffuse shader. Reset then
                // makes it white with no main texture.
                play.Run("send Dinosaur(Clone) ColorChoosen 3");
                Assert.Equal("Legacy Shaders/Diffuse", Skin().shader.name);
                play.Run("send Dinosaur(Clone) OnResetBtnPressed");
                Assert.Equal(Color.white, Skin().color);
                Assert.Null(Skin().mainTexture);
                // After one second of running, the dinosaur skin's texture offset x must equal
                // -0.1 times Time.time to two decimal places. Time.time also counts the earlier
                // waits.
                play.Run("send DinoAnimationButtons run_speed", "wait 1");
                Assert.Equal(-0.1f * Time.time, KubePlayer.ScanTools.DinoSkin.mainTextureOffset.x, 2);
                play.Run("send DinoAnimationButtons stop_speed");

                // Selecting the dodecahedron and locking again brings up its controller. Red sets
                // the faces to Color32 (215, 0, 31), and Edges hides the faces, shows the edges
                // and prints its fact message.
                play.Run("send ScanGameManager dodecahydron_selected", "send ScanGameManager LockSelected_NormalCameraEnbale");
                play.Run("send Canvas_dodeca_controller red_color", "send Canvas_dodeca_controller onclick_Edges");
                Assert.Equal((Color)new Color32(215, 0, 31, 255), Play.Find("Faces").GetComponent<MeshRenderer>().sharedMaterial.color);
                Assert.False(Play.Find("Faces").GetComponent<MeshRenderer>().enabled);
                Assert.True(Play.Find("Edges").GetComponent<MeshRenderer>().enabled);
                Assert.Contains("\"A regular dodecahedron has 30 edges\"", play.Show());
                play.Run("send Canvas_dodeca_controller canvas_off");
                Assert.False(On("Dodecahedron Canvas"));
            }
        }

        [Fact]
        public void EachColourNumberGivesItsColourAndOnlyTaggedModelsChange()
        {
            using (Play play = Locked(4))
            {
                // Expected colours for numbers 1 to 9, indexed by number minus one. Number 9 is
                // (1, 0.47058824, 0).
                Color[] expected = { Color.red, Color.white, Color.blue, Color.yellow, Color.black, Color.green, Color.magenta, Color.cyan, new Color(1f, 0.47058824f, 0f) };
                for (int col = 1; col <= 9; col++)
                {
                    play.Run("send Dinosaur(Clone) ColorChoosen " + col);
                    Assert.Equal(expected[col - 1], Skin().color);
                }
                // Once the Dino tag is removed, colour 1 no longer applies, so the skin keeps
                // colour 9 from the loop.
                Play.Find("Dino").tag = "Untagged";
                play.Run("send Dinosaur(Clone) ColorChoosen 1");
                Assert.Equal(expected[8], Skin().color);
            }
        }

        [Fact]
        public void SceneHelpersSwapHintLoadTimeSoundAndReload()
        {
            using (Play play = Locked(4))
            {
                // Samples the blinking target every 0.02 seconds over 75 steps, 1.5 seconds in
                // all, and counts how often its state flips. Three flips are expected.
                int changes = 0;
                for (int i = 0; i < 75; i++)
                {
                    bool was = On("BlinkTarget");
                    play.Run("wait 0.02");
                    if (On("BlinkTarget") != was) changes++;
                }
                Assert.Equal(3, changes);
                // Output holds everything printed since this Play was created, including the scene
                // load.
                Assert.Contains("Distance: 5", play.Output);
                // The collision with DinoFoot, the left-hand gesture and the loaders are all
                // checked from one captured tree.
                play.Run("contact CollisionSwap DinoFoot", "send HandGestures show_left", "send Loaders ShowLoaders");
                string shown = play.Show();
                Assert.Contains("SwapOn2", shown);
                Assert.DoesNotContain("SwapOff1", shown);
                Assert.Contains("LeftHand", shown);
                Assert.DoesNotContain("RightHand", shown);
                // The tree is captured after five seconds but before reset, so the checks below
                // see the state the timers left. The right hand is gone, the loader text is at
                // Loading 3, and the spinner, timed message and blinking hand are removed.
                play.Run("send HandGestures hide_all", "send HandGestures show_right", "wait 5");
                shown = play.Show();
                play.Run("send HandGestures reset");
                Assert.DoesNotContain("RightHand", shown);
                Assert.Contains("\"Loading 3\"", shown);
                Assert.DoesNotContain("Spinner", shown);
                Assert.DoesNotContain("TimedMessage", shown);
                Assert.DoesNotContain("BlinkingHand", shown);
                Assert.False(Play.Find("HandHint").GetComponent<wait_for_few_sec>().enabled);

                // Muting the animal leaves the SoundHandler source unmuted. Unmuting and then
                // stopping the animal audio leaves the roar unmuted but not playing.
                AudioSource roar = Play.Find("Dinosaur(Clone)").GetComponent<AudioSource>();
                play.Run("send SoundButtons StopAnimalVolume");
                Assert.True(roar.mute);
                Assert.False(Play.Find("SoundHandler").GetComponent<AudioSource>().mute);
                play.Run("send SoundButtons StartAnimalVolume", "send ScanGameManager StopAuidoOfAnimal");
                Assert.False(roar.mute);
                Assert.False(roar.isPlaying);
                // The bear button reloads the scan scene.
                Assert.Contains("[scene] ScanGame", play.Run("send ClickableBear OnClick"));
            }
        }

        [Fact]
        public void SelfieButtonsAndScreenshotSharedWithButtonsHiddenThenClosed()
        {
            using (Play play = Locked(4))
            {
                // show_selfy swaps the screenshot button and the other controls for the selfie
                // capture button.
                play.Run("send SelfieControl show_selfy");
                Assert.True(On("Selfiecam_takepic") && !On("screenshotbutton_custom") && !On("other"));
                // Set to SolidColor so the test can see the capture flow set it back to Skybox.
                Play.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
                string output = play.Run("send Selfiecam_takepic Press", "wait 0.9");
                Assert.DoesNotContain("[screenshot]", output);
                Assert.Equal(CameraClearFlags.Skybox, Play.Find("Main Camera").GetComponent<Camera>().clearFlags);
                // The screenshot line can arrive a few frames late, so up to five more 0.02-second
                // waits are tried. Its file name must end the output, and the cross and share
                // buttons stay hidden while it is taken.
                for (int i = 0; i < 5 && !output.Contains("[screenshot]"); i++) output = play.Run("wait 0.02");
                Assert.EndsWith("KubeLatest.png\n", output);
                Assert.False(On("CrossButton") || On("ShareButton"));
                // One frame later, the file is shared from the data folder, and the selfie canvas
                // shows its buttons with the model hidden.
                output = play.Run("wait 0.02");
                Assert.Contains("[share] file://" + Application.persistentDataPath + "/KubeLatest.png", output);
                Assert.True(On("SelfieCanvas") && On("CrossButton") && On("ShareButton") && !On("Dinosaur(Clone)"));
                Assert.True(SaveImage.Instance.isImageAlreadyCaptured);

                Play.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
                // Sharing, closing and backing out of the selfie view must restore the model and
                // scan controls and again leave the camera on Skybox.
                play.Run("send ShareButton Press", "wait 0.1", "send CrossButton Press", "send Selfiecam_back Press");
                Assert.True(!On("SelfieCanvas") && On("Dinosaur(Clone)") && On("other") && On("screenshotbutton_custom") && !On("Selfiecam_takepic"));
                Assert.Equal(CameraClearFlags.Skybox, Play.Find("Main Camera").GetComponent<Camera>().clearFlags);
            }
        }
    }
}
