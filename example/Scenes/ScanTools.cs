using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>ScanGame's part for the model tools, the scene helpers, the selfie, the screenshot and
    /// the share.</summary>
    public static class ScanTools
    {
        [Setup]
        static void Register() { ScanGameScene.Parts.Add(Build); }

        static GameObject Mesh(string name, Transform parent, string tag = null, bool active = true, Material material = null)
        {
            GameObject go = Kit.Obj(name, parent, tag, active);
            var r = go.AddComponent<MeshRenderer>();
            if (material != null) r.sharedMaterial = material;
            return go;
        }

        static GameObject Animated(string name, Transform parent)
        {
            GameObject go = Kit.Ui(name, parent);
            go.AddComponent<Animator>();
            return go;
        }

        static void Build(ScanGameScene.Context ctx)
        {
            Transform ui = Kit.Ui("ToolsCanvas").transform;

            // Zoom: hold buttons on the object tagged Model, pinch on the camera.
            foreach (eZoom d in new[] { eZoom.ZoomIn, eZoom.ZoomOut })
                Kit.Add<ScanZoomManager>(Kit.Button(d.ToString(), ui).gameObject, "Direction", d, "zoomSpeed", 0.25f, "modelCurrentScale", Vector3.one);
            Kit.Add<PinchZoom>(ctx.Named["Main Camera"], "movementSpeed", 0.01f);

            // Model looks.
            GameObject models = Kit.Obj("ModelParent");
            foreach (string n in new[] { "ColourModel1", "ColourModel2" })
            {
                GameObject m = Kit.Obj(n, models.transform, "Model");
                Kit.Obj("Body", m.transform).AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material { name = n, mainTexture = new Texture2D { name = "skin" } };
            }
            Kit.Add<ButtonControllerCS>(Kit.Ui("ColourButtons", ui), "ModelParent", models,
                "ButtonPanel", Animated("ButtonPanel", ui), "ColorPanel", Animated("ColorPanel", ui));

            Material albedo = Kit.Material("albedo_dodeca");
            GameObject dodeca = Mesh("Dodecahedron", null, null, true, albedo);
            Mesh("Faces", dodeca.transform, "face", true, albedo);
            Mesh("Vertices", dodeca.transform, "verticles").GetComponent<MeshRenderer>().enabled = false;
            Mesh("Edges", dodeca.transform, "edges", true, albedo);
            GameObject dodecaCanvas = Kit.Ui("DodecaCanvas", ui);
            GameObject dodecaButtons = Kit.Ui("DodecaButtons", dodecaCanvas.transform);
            Kit.Add<dodeca_manager_custom>(dodecaButtons, "mytext_dodeca", Kit.Text("DodecaText", dodecaCanvas.transform), "canvas_of", dodecaCanvas);
            Kit.Add<Dodecahydron_color_controller>(dodecaButtons, "albedo_dodeca", albedo);

            Kit.Add<offset_controller>(Kit.Ui("DinoAnimationButtons", ui), "dino_materail", Kit.Material("dino_skin"));

            // Scene helpers.
            GameObject off1 = Kit.Obj("SwapOff1"), off2 = Kit.Obj("SwapOff2");
            GameObject on1 = Kit.Obj("SwapOn1", null, null, false), on2 = Kit.Obj("SwapOn2", null, null, false);
            GameObject swap = Kit.Obj("CollisionSwap");
            swap.AddComponent<BoxCollider>();
            Kit.Add<collision>(swap, "obj1", off1, "obj2", off2, "activate_component", on1, "activate_component_1", on2);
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
            Kit.Add<TimedActive>(Kit.Text("TimedMessage", ui, "Tap the model").gameObject, "m_AfterTimerState", false, "m_TimerMax", 5f);

            Kit.Add<bear_clicked>(Kit.Obj("Bear"));
            Kit.Obj("Plane1");
            Kit.Obj("Plane2").transform.position = new Vector3(3, 4, 0);
            Kit.Add<Test>(Kit.Obj("PlaneDistance"));
        }
    }
}
