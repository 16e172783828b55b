/*
 * Builds the ScanGame scene on top of LoginScene's base. The order is: menu screens, then the AR
 * and plain cameras, the three model sets, the ScanCanvas UI and the manager components that
 * receive references to these objects, then button listeners, and finally each action in Parts.
 * Context.Named is the shared state: nearly every object made here is recorded under its name so
 * that Parts can look it up. At setup, the scene's build method and resource factories for the
 * first-use screens, the plain models and the scan button are registered. Each build also
 * registers the boxes' resources from lists read out of ShowAllScreens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

namespace KubePlayer
{
    /// <summary>
    /// ScanGame (build index 1): LoginScene's screens for the menu over the scan, the two cameras, the
    /// level's image target with the three model sets, the scan canvas and its managers. Other files
    /// add their parts through Parts, finding the base's objects in Context.Named.
    /// </summary>
    public static class ScanGameScene
    {
        /// <summary>
        /// A name-to-object table passed to each part. Recording a second object with the same name
        /// replaces the first.
        /// </summary>
        public sealed class Context
        {
            public Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();
            /// <summary>
            /// Returns the object it records, so creation calls can be wrapped inline, as in
            /// ctx.N(Kit.Obj(...)).
            /// </summary>
            public GameObject N(GameObject go) { Named[go.name] = go; return go; }
        }

        /// <summary>
        /// These actions run in the order they were added, at the end of Build, after every base
        /// object and listener exists.
        /// </summary>
        public static readonly List<Action<Context>> Parts = new List<Action<Context>>();

        /// <summary>The level's models, in level order (Visible_game_level_selection.Select_level 1 to 7).</summary>
        public static readonly string[] Models = { "Car", "Chichen", "Circulatory_System", "Dinosaur", "Dodecahedron", "India_gate_new", "Moon" };

        [Setup]
        static void Register()
        {
            // Build runs each time the scene is made, so the Context and everything in it are new
            // on each build.
            Engine.RegisterScene("ScanGame", Build);
            // n is declared inside the loop, so each factory captures its own value: FTUX1 through
            // FTUX5.
            for (int i = 1; i <= 5; i++) { string n = "FTUX" + i; Resources.Register("FTUScreens/" + n, () => Kit.Sprite(n)); }
            // One factory per model name, each making an object with that name, tagged Model.
            foreach (string m in Models) Resources.Register("WithoutAR ModelsPrefabs/" + m, () => Kit.Obj(m, null, "Model"));
            Resources.Register("Extra/ButtonModelToBeScan", () =>
            {
                Button b = Kit.Button("ButtonModelToBeScan", null, "");
                // The button's click calls ScanModelSelected on a component added to the same
                // button.
                b.onClick.AddListener(b.gameObject.AddComponent<ScanSingleModelScanButton>().ScanModelSelected);
                return b.gameObject;
            });
        }

        /// <summary>Each box's Resources, from ShowAllScreens' own lists: the model names (KubeGame), the
        /// targets' parent and the animation canvases (Selection Of ScanGame), a model for each target (AR Targets).</summary>
        static void RegisterBoxes(ShowAllScreens screens)
        {
            // Box b takes its names from lists[b], so boxNames must be in the order MOI, WOW,
            // Animal, Shapes. A fifth box would index past the four list names and throw
            // IndexOutOfRangeException.
            var boxes = (List<string>)Kit.Get(screens, "boxNames");
            string[] lists = { "namesOfMOI", "namesWOW", "namesOfAnimal", "namesOfShapes" };
            for (int b = 0; b < boxes.Count; b++)
            {
                string folder = "Selection Of ScanGame/" + boxes[b] + "/";
                var names = (List<string>)Kit.Get(screens, lists[b]);
                foreach (string n in names)
                {
                    // For each name n in box B this registers two resources: a sprite at
                    // "KubeGame/B/n" and a model at "AR Targets/B/n Target".
                    Resources.Register("KubeGame/" + boxes[b] + "/" + n, () => Kit.Sprite(n));
                    Resources.Register("AR Targets/" + boxes[b] + "/" + n + " Target", () => Kit.Obj(n, null, "Model"));
                }
                Resources.Register(folder + "Targets", () =>
                {
                    GameObject targets = Kit.Obj("Targets", null, "Trackers");
                    foreach (string n in names) Target(n + " Target", targets.transform);
                    return targets;
                });
                Resources.Register(folder + "AnimationCanvas", () => Kit.Obj("AnimationCanvas", null, "AnimationCanvas"));
                Resources.Register(folder + "AnimationCanvas_new", () => Kit.Obj("AnimationCanvas_new", null, "anmiationcanvasnew"));
            }
        }

        /// <summary>An image target: the camera finds it by its name, and the handler tells the game.</summary>
        static GameObject Target(string name, Transform parent = null)
        {
            GameObject go = Kit.Obj(name, parent);
            // The tracked name equals the object's name, so "Lion Target" is tracked as "Lion
            // Target".
            Kit.Add<TrackableBehaviour>(go, "TrackableName", name);
            // ScanTrackableEventHandler is added after the trackable, on the same object.
            go.AddComponent<ScanTrackableEventHandler>();
            return go;
        }

        static void Build()
        {
            // The login base must exist first, because its manager, screens and MainScreen are
            // used below.
            var ctx = new Context();
            LoginScene.Context menu = LoginScene.Base();
            ctx.N(menu.Manager);
            // ScanSceneSaveSelection goes on the menu's manager object and is handed to
            // ShowAllScreens.
            Kit.Set(menu.Screens, "scanSceneSaveSelection", menu.Manager.AddComponent<ScanSceneSaveSelection>());
            RegisterBoxes(menu.Screens);

            GameObject arCamera = ctx.N(Kit.Camera("ARCamera", "ARCamera"));
            GameObject normalCamera = ctx.N(Kit.Camera());
            // Filled as alternating entries: a name, then the object with that name.
            var models = new List<object>();
            GameObject[] sets = { ctx.N(Target("ImageTarget")), ctx.N(Kit.Obj("Models_1")), ctx.N(Kit.Obj("KubeModels")) };
            // Each model appears in three spellings. For example, "Car" gives Car under
            // ImageTarget, Car_1 under Models_1 and k_Car under KubeModels. With 7 models this
            // makes 21 objects and 42 list entries.
            string[][] names = { Models, Models.Select(m => m + "_1").ToArray(), Models.Select(m => "k_" + m).ToArray() };
            for (int s = 0; s < 3; s++)
                foreach (string n in names[s]) { models.Add(n); models.Add(ctx.N(Kit.Obj(n, sets[s].transform))); }
            GameObject dodecaController = ctx.N(Kit.Obj("Canvas_dodeca_controller", null, null, false));
            GameObject dodecaCanvas = ctx.N(Kit.Obj("Dodecahedron Canvas", null, null, false));

            Transform ui = ctx.N(Kit.Ui("ScanCanvas")).transform;
            ui.gameObject.AddComponent<Canvas>();
            // Makes a child of ScanCanvas with the given flag and records it in Named.
            Func<string, bool, GameObject> Ui = (n, on) => ctx.N(Kit.Ui(n, ui, on));
            // Each button is labelled with its own name and recorded under that name.
            Func<string, Transform, bool, Button> Btn = (n, p, on) => { Button b = Kit.Button(n, p, n, on); ctx.N(b.gameObject); return b; };
            // Panels are made with the true flag and get an Animator, which
            // ScanPanelSwipeDetection and ScanMenuController receive.
            Func<string, Animator> Panel = n => Ui(n, true).AddComponent<Animator>();
            Animator right = Panel("RightPanel"), bottom = Panel("BottomPanel"), top = Panel("TopPanel"), topDodeca = Panel("TopPanel_dodecahedron");
            Kit.Set(menu.Screens, "ListOfAvailableModelsPanel", ctx.N(Kit.Ui("ListOfAvailableModelsPanel", right.transform)));
            Transform b0 = bottom.transform;
            Button lockButton = Btn("lockButton", b0, true), unlockedButton = Btn("unlockedButton", b0, true);
            Button back = Btn("backbutton_custom", b0, true), lockCustom = Btn("lockbutton_custom", b0, true);
            // Unlike the lock and back buttons, unlockbutton_custom, lock_diano and
            // lock_dodecahydron are made with the false flag.
            Button unlockCustom = Btn("unlockbutton_custom", b0, false);
            Button lockDiano = Btn("lock_diano", b0, false), lockDodeca = Btn("lock_dodecahydron", b0, false);
            GameObject topButton = Btn("TopPanelButton", ui, true).gameObject, bottomButton = Btn("BottomPanelButton", ui, true).gameObject;
            GameObject leftButton = Btn("LeftSideInOutButton", ui, true).gameObject;
            Button profile = Btn("ProfileButton", ui, true);
            Button menuButton = Btn("MenuButton", ui, true);
            GameObject seeking = Ui("SeekingScreen", false), toggle = Ui("Toggle_screen", true);
            Image ftuBox = Kit.Image("FTU Panel", ui);
            ctx.N(Kit.Image("FTU Images", ftuBox.transform).gameObject);
            GameObject speech = Ui("SpeachBaloon", true), capture = Ui("CaptureBaloon", false);
            speech.AddComponent<SpeechBubbleManager>();
            capture.AddComponent<SpeechBubbleManager>();
            GameObject rear = Ui("CameraTextureRear", false);
            rear.AddComponent<RawImage>();
            GameObject loading = Ui("LoadingScreen", false), loadingText = Ui("LoadingScreenText", false);
            Text debug = Kit.Text("DebugText", ui);

            GameObject manager = ctx.N(Kit.Obj("ScanGameManager"));
            Kit.Add<Visible_game_level_selection>(manager, "loading_screen", loading, "loading_screen_text", loadingText);
            Kit.Add<ScanGameManager>(manager, "cameraAR", arCamera, "normalCameraWithoutAR", normalCamera, "dodechdron_canvas", dodecaCanvas,
                "canvas_dodeca_controller", dodecaController, "debugText", debug);
            // Each pair's name selects the ScanGameManager member that receives its object. Entry
            // 0 sets "Car" to the Car object; entry 14 starts the second set with "Car_1".
            for (int i = 0; i < models.Count; i += 2) Kit.Set(manager.GetComponent<ScanGameManager>(), (string)models[i], models[i + 1]);
            // profileButtonOfLandingScreen is the Profile child of the menu's MainScreen. If that
            // child is missing, Transform.Find returns null and reading .gameObject throws.
            ScanUiManager scanUi = Kit.Add<ScanUiManager>(manager, "FTUImageBox", ftuBox, "lockButton", lockButton, "unlockedButton", unlockedButton,
                "profileButton", profile, "profileButtonOfLandingScreen", menu.Screen["MainScreen"].transform.Find("Profile").gameObject,
                "backbutton_custom", back, "lockbutton_custom", lockCustom, "unlockbutton_custom", unlockCustom,
                "CaptureImageBubble", capture, "seekingScreen", seeking, "Toggle_screen", toggle, "debugText", debug);
            Kit.Add<New_ngui_script>(manager, "maincamera", normalCamera, "speachbaloon", speech, "capturebaloon", capture);
            // topPanelParent is the TopPanel object itself, the same panel whose Animator is
            // passed as topPannel.
            ScanPanelSwipeDetection panels = Kit.Add<ScanPanelSwipeDetection>(manager, "rightPanel", right, "bottomPanel", bottom, "topPannel", top, "topPannel_dodecahdron", topDodeca,
                "debugText", debug, "topPanelButton", topButton, "bottomPanelButton", bottomButton, "topPanelParent", top.gameObject, "speechBubble", speech);
            // After ScanGameManager, whose Awake turns the camera without AR off before this wakes.
            Kit.Set(scanUi, "switchBetweenCamera", Kit.Add<SwitchBetweenCamera>(normalCamera, "cameraTextureRear", rear));

            ctx.N(Kit.Obj("ScanGameMode")).AddComponent<ScanGameMode>();
            Kit.Add<skybox_control>(ctx.N(Kit.Obj("skybox_control")), "skybox_1", Kit.Material("Skybox/Default"));
            Kit.Add<Skybox_Controller>(ctx.N(Kit.Obj("Skybox_Controller")), "skybox_53", Kit.Material("Skybox/53"),
                "skybox_54", Kit.Material("Skybox/54"), "skybox_55", Kit.Material("Skybox/55"), "skybox_nil", Kit.Material("Skybox/nil"));
            Kit.Add<Active_inactive_control>(ctx.N(Kit.Obj("Active_inactive_control")), "lock_diano", lockDiano, "lock_dodecahydron", lockDodeca);
            ScanMenuController menuController = Kit.Add<ScanMenuController>(ctx.N(Kit.Obj("ScanMenuController")), "bottomSideInOutButton", bottomButton,
                "leftSideInOutButton", leftButton, "rightSideAnimator", right, "leftSidePanle", right.gameObject);
            ctx.N(Kit.Obj("ScanSceneLoadSelection")).AddComponent<ScanSceneLoadSelection>();
            // The four lock buttons share one listener and the two unlock buttons share another,
            // so all the buttons in each group behave the same.
            foreach (Button b in new[] { lockButton, lockCustom, lockDiano, lockDodeca }) b.onClick.AddListener(scanUi.LockSelected_NormalCameraEnbale);
            foreach (Button b in new[] { unlockedButton, unlockCustom }) b.onClick.AddListener(scanUi.UnLockSelected_ARCameraEnable);
            back.onClick.AddListener(scanUi.LoginScene);
            topButton.GetComponent<Button>().onClick.AddListener(panels.TopPanelVisible);
            bottomButton.GetComponent<Button>().onClick.AddListener(panels.DownPanelVisible);
            leftButton.GetComponent<Button>().onClick.AddListener(panels.RightPanelVisible);
            menuButton.onClick.AddListener(menuController.PressMenuButton);
            profile.onClick.AddListener(menuController.ProfileButtonClicked);

            // Parts run before the placeholder check below. A part that fills one of those
            // ScanUiManager fields keeps its own button.
            foreach (Action<Context> part in Parts) part(ctx);
            // Placeholders for the selfie and screenshot buttons that lock and unlock switch, unless a part gave them.
            foreach (string f in new[] { "cameraCaptureButton", "cameraOpenButton", "screenshotbutton_custom" })
                if (Kit.Get(scanUi, f) == null) Kit.Set(scanUi, f, Btn(f, b0, false));
        }
    }
}
