/*
 * Adds the model tools, scene helpers, selfie, screenshot and share controls to the ScanGame scene
 * by appending its Build to ScanGameScene.Parts. It also registers factories for the dinosaur and
 * dodecahedron models shown without AR. Build runs after the base scene is complete and finds the
 * base's canvas, camera, panels and managers by name in the Context. Two static materials are
 * shared by the model factories and the components that recolour them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>ScanGame's part for the model tools, the scene helpers, the selfie, the screenshot and
    /// the share.</summary>
    public static class ScanTools
    {
        /// <summary>
        /// A single shared material: the dinosaur body from every factory call and
        /// offset_controller all refer to this same instance.
        /// </summary>
        public static readonly Material DinoSkin = new Material { name = "Dinosaur", mainTexture = new Texture2D { name = "Dinosaur" } };
        /// <summary>
        /// Shared by all three dodecahedron meshes and by Dodecahydron_color_controller.
        /// </summary>
        public static readonly Material Albedo = Kit.Material("albedo_dodeca");

        [Setup]
        static void Register()
        {
            // Build runs at the end of ScanGameScene's Build, so every base object it looks up
            // already exists.
            ScanGameScene.Parts.Add(Build);
            // The lock view's dinosaur (sound, body, the ground tagged other, its colour buttons) and dodecahedron (faces, vertices, edges).
            Resources.Register("WithoutAR ModelsPrefabs/Dinosaur", () =>
            {
                GameObject dino = Kit.Obj("Dinosaur", null, "Model");
                AudioSource roar = dino.AddComponent<AudioSource>();
                roar.clip = Kit.Clip("Dinosaur");
                // The roar starts playing as soon as the factory makes the model.
                roar.Play();
                // Body sits two levels down, Dinosaur/Dino/Body, and its skinned renderer uses
                // DinoSkin.
                Kit.Obj("Body", Kit.Obj("Dino", dino.transform, "Model").transform).AddComponent<SkinnedMeshRenderer>().sharedMaterial = DinoSkin;
                Kit.Obj("other", dino.transform, "other");
                // ModelParent is the dinosaur root itself. The two panels are Animator children
                // made by Animated.
                Kit.Add<ButtonControllerCS>(dino, "ModelParent", dino, "ButtonPanel", Animated("ButtonPanel", dino.transform), "ColorPanel", Animated("ColorPanel", dino.transform));
                return dino;
            });
            Resources.Register("WithoutAR ModelsPrefabs/Dodecahedron", () =>
            {
                GameObject dodeca = Kit.Obj("Dodecahedron", null, "Model");
                Mesh("Faces", dodeca.transform, "face");
                // The vertex mesh is made like the other two, but its renderer is switched off.
                Mesh("Vertices", dodeca.transform, "verticles").GetComponent<MeshRenderer>().enabled = false;
                Mesh("Edges", dodeca.transform, "edges");
                return dodeca;
            });
        }

        /// <summary>
        /// Makes a tagged child whose MeshRenderer uses the shared Albedo material.
        /// </summary>
        static GameObject Mesh(string name, Transform parent, string tag)
        {
            GameObject go = Kit.Obj(name, parent, tag);
            go.AddComponent<MeshRenderer>().sharedMaterial = Albedo;
            return go;
        }

        static GameObject Animated(string name, Transform parent)
        {
            GameObject go = Kit.Obj(name, parent);
            go.AddComponent<Animator>();
            return go;
        }

        /// <summary>
        /// Looks up base objects with the Named indexer, which throws KeyNotFoundException if a
        /// name was never recorded in ScanGameScene's Build.
        /// </summary>
        static void Build(ScanGameScene.Context ctx)
        {
            Transform ui = ctx.Named["ScanCanvas"].transform;
            GameObject camera = ctx.Named["Main Camera"];

            // Zoom: hold buttons on the object tagged Model, pinch on the lock view's camera.
            foreach (eZoom d in new[] { eZoom.ZoomIn, eZoom.ZoomOut })
                Kit.Add<ScanZoomManager>(Kit.Button(d.ToString(), ui).gameObject, "Direction", d, "zoomSpeed", 0.25f, "modelCurrentScale", Vector3.one);
            // PinchZoom goes on the object recorded as "Main Camera", with a movement speed of
            // 0.01.
            Kit.Add<PinchZoom>(camera, "movementSpeed", 0.01f);

            // Model looks.
            GameObject dodecaButtons = ctx.Named["Canvas_dodeca_controller"];
            // The dodecahedron's text is made inside the Dodecahedron Canvas, which is also passed
            // as canvas_of.
            Kit.Add<dodeca_manager_custom>(dodecaButtons, "mytext_dodeca", Kit.Text("DodecaText", ctx.Named["Dodecahedron Canvas"].transform), "canvas_of", ctx.Named["Dodecahedron Canvas"]);
            Kit.Add<Dodecahydron_color_controller>(dodecaButtons, "albedo_dodeca", Albedo);
            // Given DinoSkin, the same material the dinosaur body uses.
            Kit.Add<offset_controller>(Kit.Ui("DinoAnimationButtons", ui), "dino_materail", DinoSkin);

            // Scene helpers.
            GameObject off1 = Kit.Obj("SwapOff1"), off2 = Kit.Obj("SwapOff2");
            // The two objects under the activate names are made with the false flag; the two under
            // the obj names are made with defaults.
            GameObject on1 = Kit.Obj("SwapOn1", null, null, false), on2 = Kit.Obj("SwapOn2", null, null, false);
            GameObject swap = Kit.Obj("CollisionSwap");
            swap.AddComponent<BoxCollider>();
            // collision goes on an object that has a BoxCollider, and is given the two pairs of
            // objects.
            Kit.Add<collision>(swap, "obj1", off1, "obj2", off2, "activate_component", on1, "activate_component_1", on2);
            // A collider tagged "dino".
            Kit.Obj("DinoFoot", null, "dino").AddComponent<BoxCollider>();

            GameObject hands = Kit.Ui("HandGestures", ui);
            Kit.Add<handgesture_controller>(hands, "right_hand", Kit.Image("RightHand", hands.transform, "hand").gameObject,
                "left_hand", Kit.Image("LeftHand", hands.transform, "hand").gameObject, "center_hand", Kit.Image("CenterHand", hands.transform, "hand").gameObject,
                "handsign", Kit.Image("HandSign", hands.transform, "hand", false).gameObject, "show_knowledge_facts", Kit.Ui("KnowledgeFacts", hands.transform, false));
            GameObject hint = Kit.Ui("HandHint", ui);
            var hintBlink = Kit.Add<wait_for_few_sec>(hint, "handsign", Kit.Image("BlinkingHand", hint.transform, "hand").gameObject);
            Kit.Add<TimedComponentActive>(Kit.Obj("HintTimer"), "m_ComponentToSet", hintBlink, "m_GoToSet", hint.transform.GetChild(0).gameObject, "m_newState", false, "m_TimerMax", 5f);
            GameObject blinker = Kit.Ui("Blinker", ui);
            Kit.Add<blinking>(blinker, "binking", Kit.Image("BlinkTarget", blinker.transform, "hand").gameObject, "timer", 0.5f);

            Kit.Add<StopVolume>(Kit.Ui("SoundButtons", ui));

            var loaders = new List<GameObject>();
            GameObject loaderRoot = Kit.Ui("Loaders", ui);
            for (int i = 1; i <= 3; i++)
            {
                GameObject l = Kit.Ui("Loader" + i, loaderRoot.transform, false);
                Kit.Image("Spinner", l.transform, "loader");
                Kit.Text("LoaderText", l.transform, "Loading " + i);
                loaders.Add(l);
            }
            Kit.Add<ShowLoaderCS>(loaderRoot, "loader", loaders);
            // The message is given a timer of 5 and an after-timer state of false.
            Kit.Add<TimedActive>(Kit.Text("TimedMessage", ui, "Tap the model").gameObject, "m_AfterTimerState", false, "m_TimerMax", 5f);

            Kit.Add<bear_clicked>(Kit.Obj("ClickableBear"));
            Kit.Obj("Plane1");
            Kit.Obj("Plane2").transform.position = new Vector3(3, 4, 0);
            Kit.Add<Test>(Kit.Obj("PlaneDistance"));

            // Selfie, screenshot and share.
            ScanUiManager scanUi = ctx.Named["ScanGameManager"].GetComponent<ScanUiManager>();
            Transform bottom = ctx.Named["BottomPanel"].transform;
            Button shot = Kit.Button("screenshotbutton_custom", bottom, "Screenshot", false);
            // Setting this field before ScanGameScene's placeholder check stops it from making a
            // second screenshot button. The check still fills cameraCaptureButton and
            // cameraOpenButton.
            Kit.Set(scanUi, "screenshotbutton_custom", shot);
            // The three selfie buttons are made in the bottom panel with the false flag. unlock is
            // the unlockbutton_custom object recorded by ScanGameScene.
            selfi_control selfieControl = Kit.Add<selfi_control>(Kit.Ui("SelfieControl", ui), "Selfiecam_switch", Kit.Button("Selfiecam_switch", bottom, "Switch", false),
                "Selfiecam_takepic", Kit.Button("Selfiecam_takepic", bottom, "Take picture", false), "Selfiecam_back", Kit.Button("Selfiecam_back", bottom, "Back", false),
                "unlock", ctx.Named["unlockbutton_custom"], "screenshot", shot);
            GameObject selfie = Kit.Ui("SelfieCanvas", ui, false);
            // The captured image and the cross and share buttons are children of SelfieCanvas,
            // which is made with the false flag.
            SaveImage save = Kit.Add<SaveImage>(Kit.Obj("SaveImage"), "selfieCanvas", selfie, "capturedImage", Kit.Image("CapturedImage", selfie.transform),
                "crossButton", Kit.Button("CrossButton", selfie.transform, "X").gameObject, "shareButton", Kit.Button("ShareButton", selfie.transform, "Share").gameObject);
            camera.AddComponent<ChangeCameraFlag>();
            // The screenshot button and the take-picture button both call ShareScreenshoot_custom.
            shot.onClick.AddListener(scanUi.ShareScreenshoot_custom);
            selfieControl.Selfiecam_takepic.onClick.AddListener(scanUi.ShareScreenshoot_custom);
            selfieControl.Selfiecam_back.onClick.AddListener(selfieControl.hide_selfy);
            // The cross and share buttons are found as Buttons on the objects that SaveImage was
            // given.
            save.crossButton.GetComponent<Button>().onClick.AddListener(scanUi.CloseScreenShot);
            save.shareButton.GetComponent<Button>().onClick.AddListener(scanUi.ShareScreenShoot);
        }
    }
}
