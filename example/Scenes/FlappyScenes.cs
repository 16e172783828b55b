/*
 * Builds the flappy-jet levels from code. Register maps six scene names onto Build with one of
 * four kinds, and registers StoryBoard as a resource factory. Build creates the camera,
 * background, audio, jet and flag, then the canvas and its panels, then wires the buttons, handing
 * the created objects to the behaviours as field-name and value pairs. Obstacles and collectables
 * come from Row, which places numbered children along x. The kind then picks either coins or
 * Science's shape quiz, and for coin levels a terrain layer. The UI must be built before the
 * wiring loop, because that loop finds each button by name under its parent.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// The six flappy-jet levels: one builder, the levels differing in their obstacles and movers; and
    /// the "StoryBoard Canvas" that JetController instantiates on a level's first run.
    /// </summary>
    public static class FlappyScenes
    {
        [Setup]
        static void Register()
        {
            // City and CityBoy build the same level, and so do Forest and ForestGirl below; only
            // the registered scene name differs.
            Engine.RegisterScene("FlappyBirdCity", () => Build("City"));
            Engine.RegisterScene("FlappyBirdCityBoy", () => Build("City"));
            Engine.RegisterScene("FlappyBirdWOW", () => Build("WOW"));
            Engine.RegisterScene("FlappyBirdForest", () => Build("Forest"));
            Engine.RegisterScene("FlappyBirdForestGirl", () => Build("Forest"));
            Engine.RegisterScene("FlappyBirdScience", () => Build("Science"));
            // StoryBoard is passed as a delegate and is not called here.
            Resources.Register("StoryBoard Canvas", StoryBoard);
        }

        /// <summary>
        /// Maps a kind to four obstacle names, one per obstacle slot. Build indexes the result with
        /// slots 0 to 3, so every array needs at least four entries. Science, and any kind not
        /// listed, gets the default set.
        /// </summary>
        static string[] ObstacleNames(string kind)
        {
            switch (kind)
            {
                case "City": return new[] { "Crane", "hanging_obstacle", "Light", "house_obstacle" };
                case "WOW": return new[] { "Pyramid", "hanging_obstacle", "Light", "Tower" };
                case "Forest": return new[] { "tree_obstacle", "hanging_obstacle", "Rock", "Log" };
                default: return new[] { "Cube", "hanging_obstacle", "Cone", "Cylinder" };
            }
        }

        /// <summary>
        /// Names of sprites under Shapes/. The Science level gives all twelve to collectables3D as
        /// its list of collectable sprites.
        /// </summary>
        static readonly string[] Shapes = { "Cuboid", "Cylinder", "Cube", "SquarePyramid", "Tetrahedron", "TriangularPrism",
            "HexagonalPrism", "Frustum", "PentagonalPrism", "OctagonalPrism", "Dodecahedron", "Sphere" };

        static void Build(string kind)
        {
            Kit.Camera();
            GameObject background = Kit.Obj("Background");
            // The background sprite follows the kind, for example Flappy/City or Flappy/Forest.
            background.AddComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/" + kind);
            background.AddComponent<ScaleForDevice>();
            GameObject audio = Kit.Obj("AudioManager");
            Kit.Add<AudioManager>(audio, "audioSource", audio.AddComponent<AudioSource>(), "sounds", new[] { Kit.Clip("Sounds/Coin"), Kit.Clip("Sounds/Wrong") });

            Sprite boy = Kit.Sprite("Flappy/JetBoy"), girl = Kit.Sprite("Flappy/JetGirl");
            GameObject jet = Kit.Obj("jet", null, "Player");
            jet.transform.position = new Vector3(-5, -1, 0);
            jet.AddComponent<SpriteRenderer>().sprite = boy;
            Rigidbody2D body = jet.AddComponent<Rigidbody2D>();
            // Unity applies no gravity to a kinematic body, so gravityScale has an effect only
            // after the body is made dynamic.
            body.isKinematic = true;
            body.gravityScale = 0.5f; // keeps the tutorial's six flights inside the camera's view
            jet.AddComponent<PolygonCollider2D>();
            Kit.Obj("Flame", jet.transform).AddComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/Flame");
            GameObject flag = Kit.Obj("Flag");
            flag.transform.position = new Vector3(10, 0, 0);
            flag.AddComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/Flag");
            // The flag's trigger starts disabled, so reaching x = 10 has no effect until something
            // enables it.
            BoxCollider2D flagLine = flag.AddComponent<BoxCollider2D>();
            flagLine.isTrigger = true;
            flagLine.enabled = false;

            Transform c = Kit.Ui("Canvas").transform;
            c.gameObject.AddComponent<Canvas>();
            Text gameScore = Kit.Text("gameScore", c, "0"), coinScore = Kit.Text("coinScore", c, "0");
            Button pause = Kit.Button("PauseButton", c, "Pause");
            GameObject main = Kit.Ui("MainScreen", c, false);
            Kit.Button("PlayButton", main.transform, "Tap to play");
            Button name = Kit.Button("GameNameButton", main.transform, "");
            // includeInactive is true, so the label is found even though MainScreen was created
            // with false.
            Kit.Add<ChangeName>(name.gameObject, "buttonFlappyBird", name.GetComponentInChildren<Text>(true));
            GameObject pauseScreen = Kit.Ui("PauseScreen", c, false);
            foreach (string b in new[] { "Resume", "Retry", "Home", "City", "Forest" }) Kit.Button(b + "Button", pauseScreen.transform, b);
            GameObject over = Kit.Ui("GameOver", c, false);
            Text score = Kit.Text("Score", over.transform, "0");
            foreach (string b in new[] { "SaveMe", "Share", "Retry", "Home" }) Kit.Button(b + "Button", over.transform, b);
            // The tutorial panel is itself an unlabeled button, so a tap anywhere on it runs
            // Playtutorial, which the loop below wires.
            GameObject tutorial = Kit.Button("TutorialPanel", c, null, false).gameObject;
            Text tap = Kit.Text("TapMessages", tutorial.transform, "Tap to fly");
            GameObject arrow = Kit.Image("Arrow", tutorial.transform, "Flappy/Arrow").gameObject;
            GameObject choose = Kit.Ui("ChoosePlayerPanel", c, false);
            Kit.Button("GirlButton", choose.transform, "Girl");
            Kit.Button("BoyButton", choose.transform, "Boy");
            Text finish = Kit.Text("FinishMsg", c, "", false);
            GameObject fade = Kit.Image("CameraFadeOut", c, "Flappy/Fade", false).gameObject;

            // The arguments come in pairs: a UIManager field name, then the object that field
            // receives.
            UIManager ui = Kit.Add<UIManager>(Kit.Obj("UiManager"), "gameOver", over, "PauseScreen", pauseScreen, "MainScreen", main,
                "score", score, "Jet", jet, "pauseButton", pause, "cameraFadeOut", fade, "boy", boy, "girl", girl, "FinishMsg", finish,
                "choosePlayerPanel", choose, "Arrow", arrow, "TutorialPanel", tutorial, "TapMessages", tap);
            // The jump force is straight up. The UIManager created above is passed in, so ui must
            // exist before this line.
            Kit.Add<JetController>(jet, "jumpForce", new Vector2(0, 250), "uiManagerObj", ui, "flag", flag);
            GameObject selection = Kit.Obj("SceneSelection");
            SceneSelection scenes = Kit.Add<SceneSelection>(selection, "mainpanel", choose, "jet", jet, "jetSpriteBoy", boy, "jetsriteGirl", girl);
            selection.AddComponent<BoxStatus>();
            selection.AddComponent<LoadLevel>();
            // Read once, before any play. SaveMe therefore always gets the starting x of -5, not
            // the jet's position when Save Me is pressed.
            float jetX = jet.transform.position.x;
            // Each tuple names a parent, the child button to find under it, and the click handler.
            // If a name here differs from the one used when the button was created, Find returns
            // null and the build throws. The two RetryButton and two HomeButton entries are told
            // apart only by their parent.
            foreach (var (parent, button, click) in new (Transform, string, Action)[] { (c, "PauseButton", ui.PausePressed), (main.transform, "PlayButton", ui.PlayAfterPause),
                (pauseScreen.transform, "ResumeButton", ui.PlayAfterPause), (pauseScreen.transform, "RetryButton", ui.Retry), (pauseScreen.transform, "HomeButton", ui.HomePressed),
                (pauseScreen.transform, "CityButton", scenes.City), (pauseScreen.transform, "ForestButton", scenes.Forest), (over.transform, "SaveMeButton", () => ui.SaveMe(jetX)),
                (over.transform, "ShareButton", ui.ShareScores), (over.transform, "RetryButton", ui.Retry), (over.transform, "HomeButton", ui.HomePressed),
                (c, "TutorialPanel", ui.Playtutorial), (choose.transform, "GirlButton", scenes.ChooseGirl), (choose.transform, "BoyButton", scenes.ChooseBoy) })
                parent.Find(button).GetComponent<Button>().onClick.AddListener(click);

            string[] names = ObstacleNames(kind);
            // Row places four children at x = 2, 7, 12 and 17. Because the part name is empty,
            // they start named 1 to 4 with the sprite Flappy/, and this callback then renames them
            // and swaps the sprite.
            GameObject obstacles = Row("Obstacles", "", 4, 2, 5, 0, (o, i) =>
            {
                o.name = names[i];
                o.GetComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/" + o.name);
                o.tag = "Obstacles";
                // Keeps Row's x and picks the height by name: hanging_obstacle 2, Crane -0.63,
                // Light -0.53, anything else -3. For City this gives Crane at (2, -0.63),
                // hanging_obstacle at (7, 2), Light at (12, -0.53) and house_obstacle at (17, -3).
                o.transform.position = new Vector3(o.transform.position.x, o.name == "hanging_obstacle" ? 2f : o.name == "Crane" ? -0.63f : o.name == "Light" ? -0.53f : -3f, 0);
                o.AddComponent<BoxCollider2D>();
                Kit.Add<Speed>(o, "speed", 0.04f);
                // Each obstacle gets a child trigger, ScoreLine1 to ScoreLine4, which travels with
                // it and carries that slot's ScoreManager.
                GameObject line = Kit.Obj("ScoreLine" + (i + 1), o.transform);
                line.AddComponent<BoxCollider2D>().isTrigger = true;
                Kit.Add<ScoreManager>(line, "gameScoreText", gameScore, "flag", flag, "uimanagerobj", ui);
            });
            // NumberOfObstacles is 4, the same count Row created above.
            Kit.Add<ObstacleMovement>(obstacles, "obstacles", Kit.Children(obstacles), "speed", 0.04f, "RepositioningX", 7f,
                "fromX", 4f, "uptoX", 6f, "NumberOfObstacles", 4, "level", 1);

            // Used for the Water and Platforms rows, giving every part the same 0.04 Speed as the
            // obstacles.
            Action<GameObject, int> moves = (g, i) => Kit.Add<Speed>(g, "speed", 0.04f);
            // Science swaps the coins for a shape quiz and returns early, so it gets neither coins
            // nor a terrain layer.
            if (kind == "Science")
            {
                GameObject question = Kit.Ui("QuestionPanel", c, false);
                Text riddle = Kit.Text("QuestionText", question.transform);
                Button next = Kit.Button("ContinueButton", question.transform, "Continue");
                // The parts are named shape1 to shape4, all with the Flappy/shape sprite, at x =
                // 4.5, 9.5, 14.5 and 19.5.
                GameObject shapes = Row("Collectables", "shape", 4, 4.5f, 5, 0, (g, i) =>
                {
                    g.AddComponent<CircleCollider2D>().isTrigger = true;
                    Kit.Add<CollectablesSpeed>(g, "speed", 0.04f, "coinsText", coinScore);
                });
                // Continue is wired to PressContinue on the collectables3D that Kit.Add returns.
                // The sprite list is the twelve Shapes, each loaded from Shapes/.
                next.onClick.AddListener(Kit.Add<collectables3D>(shapes, "coins", Kit.Children(shapes), "listOfTotalCollectableSprites", Shapes.Select(s => Kit.Sprite("Shapes/" + s)).ToArray(),
                    "questionPanel", question, "questionText", riddle, "repositioningX", 7f, "speed", 0.04f, "maxY", 3f, "minY", -3f).PressContinue);
                return;
            }
            // Each coin sits halfway between two obstacles; for example, 4.5 lies between the
            // obstacles at 2 and 7.
            GameObject coins = Row("Coins", "coin", 4, 4.5f, 5, 0, (g, i) =>
            {
                g.tag = "Coins";
                g.AddComponent<CircleCollider2D>().isTrigger = true;
                Kit.Add<CoinsSpeed>(g, "speed", 0.04f, "coinsText", coinScore);
            });
            Kit.Add<CoinsManager>(coins, "coins", Kit.Children(coins), "repositioningX", 7f, "speed", 0.04f, "coinsText", coinScore, "maxY", 3f, "minY", -3f);
            if (kind == "City")
            {
                // Buildings go at x = -6, 0, 6 and 12 with y -3.5, and move at 0.02, half the
                // obstacles' speed.
                GameObject buildings = Row("Buildings", "building", 4, -6, 6, -3.5f, (g, i) => Kit.Add<Speed>(g, "speed", 0.02f));
                Kit.Add<CoinsMovement>(buildings, "coins", Kit.Children(buildings), "repositioningX", 7f, "RepostioningDistance", 6f);
            }
            else if (kind == "WOW")
            {
                // Three water parts go at x = -8, 0 and 8 with y -4.5.
                GameObject water = Row("Water", "water", 3, -8, 8, -4.5f, moves);
                Kit.Add<WaterLayer>(water, "Layer", Kit.Children(water), "repositioningX", 7f, "RepostioningDistance", 8f);
            }
            else
            {
                // Of Register's kinds, only Forest reaches this branch. Passing null means Row
                // gives each part only a position and a sprite. Trees go at x = -6.56, 0, 6.56 and
                // 13.12.
                GameObject trees = Row("Trees", "tree", 4, -6.56f, 6.56f, -3, null);
                Kit.Add<TreesMovement>(trees, "trees", Kit.Children(trees), "repositioningX", 7f, "speed", 0.02f);
                GameObject vines = Row("Vines", "vine", 4, -5.76f, 5.76f, -2.7f, null);
                Kit.Add<VinesMovement>(vines, "vines", Kit.Children(vines), "repositioningX", 7f, "speed", 0.04f);
                GameObject upper = Row("UpperVines", "uppervine", 4, -6.5f, 6.5f, 4.3f, null);
                Kit.Add<Uppervines>(upper, "vines", Kit.Children(upper), "repositioningX", 7f, "speed", 0.04f);
                // Platforms go at x = 0, 7 and 14 with y -4, spaced 7 apart.
                GameObject platforms = Row("Platforms", "platform", 3, 0, 7, -4, moves);
                Kit.Add<PlatfromMovement>(platforms, "coins", Kit.Children(platforms), "RepostioningX", 7f, "FromX", 7f);
                GameObject bee = Kit.Obj("Bee");
                bee.transform.position = new Vector3(3, 0, 0);
                bee.AddComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/Bee");
                // The bee starts at (3, 0), between the given minHeight of -1 and maxHeight of 2.
                Kit.Add<BeeMovement>(bee, "maxHeight", 2f, "minHeight", -1f);
            }
        }

        /// <summary>A mover's parent with n parts in a row, x0 + i × dx.</summary>
        static GameObject Row(string name, string part, int n, float x0, float dx, float y, Action<GameObject, int> each)
        {
            GameObject row = Kit.Obj(name);
            for (int i = 0; i < n; i++)
            {
                // Children are named part plus 1 to n, for example coin1 to coin4.
                GameObject g = Kit.Obj(part + (i + 1), row.transform);
                g.transform.position = new Vector3(x0 + i * dx, y, 0);
                g.AddComponent<SpriteRenderer>().sprite = Kit.Sprite("Flappy/" + part);
                // each runs after the position and sprite are set, so a callback can override
                // either one, as the obstacle callback does.
                each?.Invoke(g, i);
            }
            return row;
        }

        static GameObject StoryBoard()
        {
            GameObject board = Kit.Ui("StoryBoard Canvas");
            board.AddComponent<Canvas>();
            Transform b = board.transform;
            // The message area is a button, so a tap on it calls story.Messages, wired below.
            GameObject tracker = Kit.Button("StoryMessages", b).gameObject;
            Image kiaan = Kit.Image("Kiaan", tracker.transform, "Story/Kiaan0");
            Text message = Kit.Text("MessageText", tracker.transform);
            GameObject instructions = Kit.Ui("Instructions", b, false);
            Text instruction = Kit.Text("InstructionText", instructions.transform);
            Button next = Kit.Button("NextButton", instructions.transform, "Next");
            GameObject hint = Kit.Image("FirstTimeHint", b, "Story/TapHint", false).gameObject;
            GameObject start = Kit.Ui("StartingScreen", b, false);
            Button startButton = Kit.Button("StartButton", start.transform, "Start");
            // kianSprites holds the four Story sprites numbered 0 to 3; the image starts on sprite
            // 0.
            StoryBoardHandler story = Kit.Add<StoryBoardHandler>(board, "messagesTextDisplay", message, "instructionGamePlay2", instruction, "clickEventTracker", tracker,
                "instrusctionGameObject", instructions, "kiaanImage", kiaan, "kianSprites", Enumerable.Range(0, 4).Select(i => Kit.Sprite("Story/Kiaan" + i)).ToArray(),
                "storyBoardInitalGameObject", hint, "StartingScreen", start);
            tracker.GetComponent<Button>().onClick.AddListener(story.Messages);
            // The instruction screen's Next button and the start screen's Start button are hooked
            // to the handler here, once the handler exists.
            next.onClick.AddListener(story.InstrucionsScene);
            startButton.onClick.AddListener(story.DisableStartingScreen);
            return board;
        }
    }
}
