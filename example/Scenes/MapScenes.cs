/*
 * Builds the four map-puzzle scenes from one shared builder, one call per box. Each scene puts a
 * scroll panel of clickable piece buttons on the left of a centred canvas and the box's map on the
 * right. The map holds one faded target image per piece, laid out by Target, plus a draggable
 * compass. Around them are a fill-type timer, texts, error and hurrah screens, and a loading text.
 * A GameManager receives these objects, and the Play and Home buttons call its PlayGamePressed
 * with the next scene's name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// The four map puzzles: a box's pieces in the scroll list (ParentScrollList, shuffled by GameManager into
    /// ScrollListObjects) and their targets, named like the pieces, on the Map. The Canvas is an overlay at the
    /// screen's centre, so a target at the Map's local (x, y) sits at screen (760 + x, 360 + y).
    /// </summary>
    public static class MapScenes
    {
        /// <summary>
        /// Each Map call takes the scene name, the scene that Play on the hurrah screen loads, and
        /// then the pieces in target order.
        /// </summary>
        [Setup]
        static void Register()
        {
            // Ten pieces fill Target's grid in rows of 4, 4 and 2, at y = 200, 50 and -100.
            Map("MAPAnimal", "FlappyBirdForest", "Lion", "Tiger", "Elephant", "Giraffe", "Zebra", "Panda", "Kangaroo", "Camel", "Bear", "Penguin");
            // Seven pieces: one row of four and one of three.
            Map("MAPWOW", "FlappyBirdWOW", "TajMahal", "GreatWall", "Colosseum", "Petra", "ChichenItza", "MachuPicchu", "ChristTheRedeemer");
            Map("MAPMOI", "FlappyBirdCity", "QutubMinar", "IndiaGate", "RedFort", "GatewayOfIndia", "Charminar", "HawaMahal",
                "LotusTemple", "GoldenTemple", "MysorePalace", "SunTemple");
            // Twelve pieces fill three full rows of four.
            Map("MAPShapes", "FlappyBirdScience", "Circle", "Square", "Triangle", "Rectangle", "Pentagon", "Hexagon", "Octagon",
                "Star", "Heart", "Oval", "Diamond", "Crescent");
        }

        /// <summary>Where piece i's target lies on the Map: four columns, rows 150 apart.</summary>
        public static Vector3 Target(int i) { return new Vector3(-375 + 250 * (i % 4), 200 - 150 * (i / 4), 0); }

        /// <summary>
        /// The scene name also picks the map sprite "Map/" + scene. Each piece name serves as the
        /// button's name, the target's name and the sprite name under "Map/", so a piece and its
        /// target share one name.
        /// </summary>
        static void Map(string scene, string flappy, params string[] pieces)
        {
            Engine.RegisterScene(scene, () =>
            {
                Kit.Camera();
                GameObject canvas = Kit.Ui("Canvas");
                canvas.AddComponent<Canvas>();
                // Moves the canvas to the middle of the screen. The panel's and the map's local
                // offsets below are measured from this point.
                canvas.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
                Transform c = canvas.transform;

                GameObject panel = Kit.Ui("ScrollingPanel", c);
                panel.transform.localPosition = new Vector3(-520, 0, 0);
                panel.AddComponent<MappedPanelController>();
                // The piece buttons are made under ParentScrollList. ScrollListObjects is created
                // with no children.
                GameObject parentList = Kit.Ui("ParentScrollList", panel.transform);
                GameObject list = Kit.Ui("ScrollListObjects", panel.transform);
                foreach (string p in pieces)
                {
                    Button piece = Kit.Button(p, parentList.transform);
                    // A click on the button calls SelectImage on the DefaultClickOnImage component
                    // added to that same button.
                    piece.onClick.AddListener(piece.gameObject.AddComponent<DefaultClickOnImage>().SelectImage);
                    piece.GetComponent<Image>().sprite = Kit.Sprite("Map/" + p);
                }

                Image map = Kit.Image("Map", c, "Map/" + scene);
                map.transform.localPosition = new Vector3(120, 0, 0);
                for (int i = 0; i < pieces.Length; i++)
                {
                    Image target = Kit.Image(pieces[i], map.transform, "Map/" + pieces[i]);
                    // Target gives each index its place. For i = 5, i % 4 = 1 and i / 4 = 1,
                    // giving (-375 + 250, 200 - 150) = (-125, 50) within the map.
                    target.transform.localPosition = Target(i);
                    // Leaves the colour unchanged and sets alpha to 0.3, so each target shows as a
                    // faint outline of its piece.
                    target.color = new Color(1, 1, 1, 0.3f);
                }
                // The compass is a child of the map, so it moves with the map, and DragMe is added
                // to it.
                Kit.Image("Compass", map.transform, "Map/Compass").gameObject.AddComponent<DragMe>();
                // Zoom goes on the map and is given the scroll panel under the name "scroolList".
                Kit.Add<Zoom>(map.gameObject, "scroolList", panel);

                GameObject start = Kit.Ui("StatePosition", c);
                start.transform.localPosition = new Vector3(120, -300, 0);
                Image clock = Kit.Image("Timer", c, "Map/Clock");
                // A Filled image with fillAmount 0 starts with nothing drawn.
                clock.type = Image.Type.Filled;
                clock.fillAmount = 0;
                Text state = Kit.Text("StateText", c);
                Text select = Kit.Text("SelectText", c, "Select Image");
                GameObject error = Kit.Image("ErrorMessage", c, "Map/ErrorMessage", false).gameObject;
                Text errorText = Kit.Text("ErrorText", error.transform, "Oops! That is not its place");
                GameObject hurrah = Kit.Image("HurrahScreen", c, "Map/Hurrah", false).gameObject;
                Kit.Text("HurrahText", hurrah.transform, "Hurrah! You placed them all");
                GameObject play = Kit.Button("PlayGameButton", hurrah.transform, "Play").gameObject;
                Kit.Button("HomeButton", c, "Home");
                GameObject loading = Kit.Text("Loading", c, "Loading...", false).gameObject;

                // Each name string is followed by the object it pairs with. The spellings, such as
                // "objStatepPostion" and "erromMessage", are kept as they stand.
                GameManager gm = Kit.Add<GameManager>(Kit.Obj("GameManager"), "text", select, "textError", errorText, "stateText", state,
                    "objStatepPostion", start, "clockImage", clock, "erromMessage", error, "HurrahScreen", hurrah,
                    "playGameButton", play, "loading", loading);
                // The box's second argument to Map is what is passed here, so a MAPWOW player goes
                // on to FlappyBirdWOW.
                play.GetComponent<Button>().onClick.AddListener(() => gm.PlayGamePressed(flappy));
                c.Find("HomeButton").GetComponent<Button>().onClick.AddListener(() => gm.PlayGamePressed("LoginScene"));
            });
        }
    }
}
