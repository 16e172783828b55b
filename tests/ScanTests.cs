/*
 * Loads the ScanGame scene through Play after putting the box folder name and level into static
 * fields, then checks which objects the scene has turned on. Scan is the shared setup and sets
 * both statics before the load command, so the loaded scene sees them. The tests cover the model,
 * skybox and lock buttons for each level, image-target tracking and the lock/unlock flow with its
 * hint images and mode, switching between the AR camera and the device camera, picking one model
 * from a box, and panel, menu, profile and key handling.
 */
using System.Linq;
using KubePlayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Kube.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Returns a Play that has not been disposed. Callers wrap it in using so the console is
        /// restored afterwards.
        /// </summary>
        static Play Scan(string box, int level)
        {
            var play = new Play();
            ScanSceneSaveSelection.scanGameFolderName = box;
            Visible_game_level_selection.Select_level = level;
            play.Run("load ScanGame");
            return play;
        }

        /// <summary>
        /// activeInHierarchy is false when any parent is inactive, unlike activeSelf, so these
        /// checks reflect what is actually shown.
        /// </summary>
        static bool On(string name) { return Play.Find(name).activeInHierarchy; }
        static bool Interactable(string name) { return Play.Find(name).GetComponent<Button>().interactable; }

        [Fact]
        public void EachLevelTurnsOnExactlyItsModelInEachSetWithItsSkyboxAndLockButtons()
        {
            // Skybox names expected for levels 1 to 7, indexed by level minus one. The third entry
            // is the literal nil that the scene prints.
            string[] skyboxes = { "54", "53", "nil", "53", "55", "53", "55" };
            string[] selectors = { "car_selected", "chinchen_selected", "circulatorysystem_selected", "dianosure_selected",
                "dodecahydron_selected", "indiagate_selected", "moon_selected" };
            // Level 0 starts with the default skybox. Each selector then sets the level to its
            // 1-based position in selectors.
            using (Play play = Scan("Animal", 0))
            {
                Assert.Equal("Skybox/Default", RenderSettings.skybox.name);
                for (int level = 1; level <= 7; level++)
                {
                    play.Run("send ScanGameManager " + selectors[level - 1]);
                    Assert.Equal(level, Visible_game_level_selection.Select_level);
                    string m = ScanGameScene.Models[level - 1];
                    // With model m, exactly three active children are expected across the three
                    // sets, in this order: m under ImageTarget, m_1 under Models_1 and k_m under
                    // KubeModels. Any extra active child makes the sequences differ.
                    Assert.Equal(new[] { m, m + "_1", "k_" + m }, new[] { "ImageTarget", "Models_1", "KubeModels" }
                        .SelectMany(set => Kit.Children(Play.Find(set)).Where(g => g.activeSelf).Select(g => g.name)));
                    // The skybox line must be the last line of the shown tree; for example, level
                    // 2 must end with skybox Skybox/53.
                    Assert.EndsWith("\nskybox Skybox/" + skyboxes[level - 1] + "\n", play.Show());
                    // Only level 4 shows lock_diano, and only level 5 shows the dodecahedron lock
                    // and its controller canvas.
                    Assert.Equal(level == 4, On("lock_diano"));
                    Assert.Equal(level == 5, On("lock_dodecahydron"));
                    Assert.Equal(level == 5, On("Canvas_dodeca_controller"));
                }
            }
        }

        [Fact]
        public void TrackingLockAndUnlockDriveButtonsHintsModelAndMode()
        {
            using (Play play = Scan("Animal", 4))
            {
                Assert.Equal("FTUX1", Play.Find("FTU Images").GetComponent<Image>().sprite.name);
                // Tracking makes the unlocked button interactable and hides the seeking screen.
                // Four seconds later, the hint image moves from FTUX1 to FTUX2 and the PlayerPrefs
                // key named by EmailLogin.currentUserId reads 1.
                play.Run("track ImageTarget");
                Assert.True(Interactable("unlockedButton"));
                Assert.False(On("SeekingScreen"));
                play.Run("wait 4");
                Assert.Equal("FTUX2", Play.Find("FTU Images").GetComponent<Image>().sprite.name);
                Assert.False(On("SpeachBaloon"));
                Assert.Equal(1, PlayerPrefs.GetInt(EmailLogin.currentUserId));
                play.Run("lose ImageTarget");
                Assert.False(Interactable("unlockedButton"));
                Assert.True(On("SeekingScreen"));

                // Pressing lock and waiting 0.6 seconds puts the dinosaur clone and both animation
                // canvases on screen, advances the hint to FTUX3 and sets the mode to WithoutAr.
                play.Run("send lockbutton_custom Press", "wait 0.6");
                Assert.Contains("\nDinosaur(Clone)\n", play.Show());
                Assert.True(On("AnimationCanvas(Clone)") && On("AnimationCanvas_new(Clone)"));
                Assert.False(On("SeekingScreen"));
                Assert.Equal("FTUX3", Play.Find("FTU Images").GetComponent<Image>().sprite.name);
                Assert.Equal(ScanGameMode.enumScanGameMode.WithoutAr, ScanGameMode.scanGameMode.enumScanGameModeObj);
                // After unlock and 1.6 seconds, the mode is back to ArMode, only the unlocked
                // button is interactable and the lock view's canvas is gone.
                play.Run("send unlockbutton_custom Press", "wait 1.6");
                Assert.Equal(ScanGameMode.enumScanGameMode.ArMode, ScanGameMode.scanGameMode.enumScanGameModeObj);
                Assert.True(Interactable("unlockedButton") && !Interactable("lockButton"));
                Assert.True(On("SeekingScreen") && !On("AnimationCanvas(Clone)"));

                // fieldofview must leave the main camera at 60 degrees.
                play.Run("send ScanGameManager fieldofview", "send ScanGameManager Game_object_off");
                Assert.Equal(60f, Play.Find("Main Camera").GetComponent<Camera>().fieldOfView);
                Assert.False(On("CaptureBaloon"));
            }
        }

        [Fact]
        public void OnlyOneCameraIsOnAndTheDeviceCameraIsReleasedBeforeAr()
        {
            using (Play play = Scan("Animal", 5))
            {
                // Each check in this test expects exactly one of ARCamera and Main Camera to be
                // on.
                Assert.True(On("ARCamera") && !On("Main Camera"));
                // Run returns only what its own commands printed, so the device camera line is
                // matched against this step alone.
                Assert.Contains("[device camera] plays", play.Run("send ScanGameManager LockSelected_NormalCameraEnbale"));
                Assert.True(!On("ARCamera") && On("Main Camera") && On("CameraTextureRear") && On("Dodecahedron Canvas"));
                // The device camera has stopped after 1.4 seconds while the main camera is still
                // on. Only after a further 0.2 seconds does the AR camera take over and the lock
                // view's camera texture and canvas go off.
                Assert.Contains("[device camera] stops", play.Run("send ScanGameManager UnLockSelected_ARCameraEnable", "wait 1.4"));
                Assert.True(!On("ARCamera") && On("Main Camera"));
                play.Run("wait 0.2");
                Assert.True(On("ARCamera") && !On("Main Camera") && !On("CameraTextureRear") && !On("Dodecahedron Canvas"));
            }
        }

        [Fact]
        public void ABoxListsItsModelsAndPickingOneShowsOnlyItsTargetWhichGetsTheModel()
        {
            // The WOW box at level 1 lists eight models, with Petra as the fifth child (index 4).
            using (Play play = Scan("WOW", 1))
            {
                Transform list = Play.Find("ListOfAvailableModelsPanel").transform;
                Assert.Equal(8, list.childCount);
                Assert.Equal("Petra", list.GetChild(4).name);
                play.Run("send Petra Press");
                Assert.Equal("Petra", ScanSingleModelScanButton.scanObjectName);
                // Picking Petra leaves only Petra Target active among the children of the
                // instantiated Targets.
                Assert.Equal(new[] { "Petra Target" }, Kit.Children(Play.Find("Targets(Clone)")).Where(g => g.activeSelf).Select(g => g.name));
                // Target names contain spaces, so they are quoted. Tracking a target that was not
                // picked records no found object; tracking Petra's target places a Petra clone
                // under it as the first child and records the target name.
                play.Run("track \"Taj Mahal Target\"");
                Assert.Null(ScanGameManager.scanGameManager.objectFound);
                play.Run("track \"Petra Target\"");
                Assert.Equal("Petra(Clone)", Play.Find("Petra Target").transform.GetChild(0).name);
                Assert.Equal("Petra Target", ScanGameManager.scanGameManager.objectFound);
            }
        }

        [Fact]
        public void PanelsMenuProfileAndKeys()
        {
            using (Play play = Scan("MOI", 1))
            {
                // Both panels start open (bottom Up and right LeftRight are true), so the bottom
                // reopen button is hidden.
                Animator right = Play.Find("RightPanel").GetComponent<Animator>(), bottom = Play.Find("BottomPanel").GetComponent<Animator>();
                Assert.True(bottom.GetBool("Up") && right.GetBool("LeftRight") && !On("BottomPanelButton"));
                play.Run("send LeftSideInOutButton Press", "send ScanGameManager DownPanelInVisible", "send ScanGameManager TopPanelInVisible");
                Assert.True(!right.GetBool("LeftRight") && !bottom.GetBool("Up") && On("BottomPanelButton") && On("TopPanelButton"));
                Assert.False(On("SpeachBaloon"));

                // Opening the menu reopens the right panel and hides both side buttons. Returning
                // to the scan restores them, and the profile screen hides the side button until
                // skipped.
                play.Run("send MenuButton Press");
                Assert.True(On("MainScreen") && right.GetBool("LeftRight") && !On("BottomPanelButton") && !On("LeftSideInOutButton"));
                play.Run("send ScanMenuController ScanGameButtonAfterMenuButton");
                Assert.True(On("BottomPanelButton") && On("LeftSideInOutButton"));
                play.Run("send ScanMenuController ProfileButtonClicked");
                Assert.False(On("LeftSideInOutButton"));
                play.Run("send ScanMenuController SkipButtonsOnProfilesScreens");
                Assert.True(On("LeftSideInOutButton"));

                // Sets a key so that the Delete key's wipe of PlayerPrefs can be observed.
                PlayerPrefs.SetInt("IsFirstTimeOpen", 1);
                Assert.Contains("Deleted All", play.Run("key Delete"));
                Assert.False(PlayerPrefs.HasKey("IsFirstTimeOpen"));
                // Escape reloads the scan scene, while the menu button goes to the login scene and
                // leaves fromMenuButton false.
                Assert.Contains("[scene] ScanGame", play.Run("key Escape"));
                Assert.Contains("[scene] LoginScene", play.Run("send ScanGameManager MenuButton"));
                Assert.False(ScanUiManager.fromMenuButton);
            }
        }
    }
}
