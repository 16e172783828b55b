/*
 * Runs the game from the console. Start registers the build scenes, reads player.json, maps the
 * ping addresses and calls each SetupAttribute method once, then loads scene 0. Main reads one
 * command per line and hands it to Run. Run finds objects by name, queues input or calls event
 * handlers directly, then advances the engine with Frame so the game reacts before the next
 * command. Show and Describe print the active hierarchy or one object's components and fields.
 * Later calls to Start reset the engine and reload scene 0 without registering again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>
    /// Does Unity's part: the build settings, the scene builders, the Resources, the frames, and the
    /// typed commands turned into the clicks, taps and drags a player makes.
    /// </summary>
    public static class Player
    {
        /// <summary>
        /// Index order is build order: LoadNow(0) in Start opens Splash, and loading by index
        /// counts from here.
        /// </summary>
        public static readonly string[] BuildSettings =
        {
            "Splash", "ScanGame", "LoginScene", "MAPMOI", "MAPWOW", "MAPAnimal", "MAPShapes",
            "FlappyBirdCity", "FlappyBirdWOW", "FlappyBirdForest", "FlappyBirdScience",
            "FlappyBirdCityBoy", "FlappyBirdForestGirl", "KubeGamePlay"
        };
        /// <summary>
        /// Guards the one-time work in Start, so repeated calls to Start do not register the scenes
        /// and Resources twice.
        /// </summary>
        static bool setUp;

        /// <summary>The player's settings (player.json beside the program): addresses that the
        /// scripts name and this machine answers for.</summary>
        public static Dictionary<string, string> Settings = new Dictionary<string, string>();

        /// <summary>Registers every scene and Resource, then loads build scene 0.</summary>
        public static void Start()
        {
            // Reset comes before the guard, so every Start begins from an empty engine even though
            // registration happens only once.
            Engine.Reset();
            if (!setUp)
            {
                setUp = true;
                Engine.BuildScenes = BuildSettings;
                string file = Path.Combine(AppContext.BaseDirectory, "player.json");
                // Without the file, Settings stays empty and no ping addresses are mapped.
                if (File.Exists(file))
                    Settings = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
                // A key "ping server" with value X sets AddressMap["server"] to X, because
                // Substring(5) cuts off "ping ".
                foreach (var pair in Settings.Where(p => p.Key.StartsWith("ping ")))
                    Ping.AddressMap[pair.Key.Substring(5)] = pair.Value;
                // Searches every type in the assembly, private static methods included. Ordering
                // by the declaring type's full name keeps the setup order fixed between types;
                // within one type, the methods keep reflection's order.
                foreach (MethodInfo m in typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .Where(m => m.GetCustomAttribute<SetupAttribute>() != null).OrderBy(m => m.DeclaringType.FullName))
                    m.Invoke(null, null);
            }
            Engine.LoadNow(0);
            // Frame runs the extra frames, so scene 0's Start has run before the first command.
            Frame();
        }

        /// <summary>One frame, and one more after each scene load, so that the new scene's Start runs.</summary>
        public static void Frame()
        {
            Engine.RunFrame();
            // Adds at most ten frames after the first, each only while SceneLoaded stays set. A
            // chain of loads therefore settles, but a scene that loads on every frame cannot stall
            // the loop.
            for (int i = 0; i < 10 && Engine.SceneLoaded; i++) Engine.RunFrame();
        }

        public static void Main(string[] args)
        {
            Start();
            string line;
            // Stops at the end of input, on a "quit" line or when the game quits. A failing
            // command prints its message and the loop goes on.
            while (!Application.isQuitting && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                try { Run(line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
        }

        /// <summary>Splits a command line; names with spaces are quoted.</summary>
        public static List<string> Words(string line)
        {
            // Quotes switch grouping on and off and are dropped: say "a b" c gives [say, a b, c].
            // The any flag lets "" give an empty word, and an unclosed quote runs to the end of
            // the line.
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(ch) && !quoted) { if (any) words.Add(sb.ToString()); sb.Clear(); any = false; continue; }
                sb.Append(ch); any = true;
            }
            if (any) words.Add(sb.ToString());
            return words;
        }

        /// <summary>
        /// Invariant culture, so 1.5 parses the same on machines that use a decimal comma.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>Finds an object by name: an active one first, else any in the scene.</summary>
        public static GameObject Find(string name)
        {
            // GameObject.Find sees only active objects; the fallback walks the whole hierarchy in
            // order, inactive objects included.
            return GameObject.Find(name) ?? Engine.AllInHierarchyOrder().FirstOrDefault(g => g.name == name)
                ?? throw new Exception("no object named " + name);
        }

        /// <summary>Runs one command; each runs at least one frame.</summary>
        public static void Run(string line)
        {
            List<string> w = Words(line);
            if (w.Count == 0) return;
            // rest joins everything after the object name with single spaces, so type keeps text
            // of several words, although repeated spaces collapse to one.
            string rest = w.Count > 2 ? string.Join(" ", w.Skip(2)) : null;
            switch (w[0])
            {
                case "send":
                    // The argument is everything after the method name, or null if nothing follows
                    // it.
                    Find(w[1]).SendMessage(w[2], w.Count > 3 ? string.Join(" ", w.Skip(3)) : null);
                    break;
                case "type":
                    Type(Find(w[1]), rest ?? "");
                    break;
                case "wait":
                    // wait advances time itself, so it returns without the extra frame at the end.
                    Engine.RunFor(F(w[1]));
                    return;
                case "tap":
                    // Fire1 and mouse button 0 go down for one frame and are released on the next,
                    // which the Frame at the end runs.
                    Input.QueueButton("Fire1");
                    Input.QueueMouseDown(0);
                    Frame();
                    Input.QueueMouseUp(0);
                    break;
                case "key":
                    // Key names match KeyCode without regard to case: key space gives
                    // KeyCode.Space.
                    Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    break;
                case "mouse":
                    // Only moves the pointer; nothing is pressed.
                    Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                    break;
                case "touch":
                    Touch(w);
                    break;
                case "drag":
                    // Of two objects with one name (a map piece and its target), the one that can be dragged.
                    Drag(Engine.AllInHierarchyOrder().FirstOrDefault(g => g.name == w[1] && g.activeInHierarchy && g.GetComponent<IDragHandler>() != null)
                        ?? Find(w[1]), new Vector2(F(w[2]), F(w[3])));
                    break;
                case "press":
                    Pointer(Find(w[1]), true);
                    break;
                case "release":
                    Pointer(Find(w[1]), false);
                    break;
                case "contact":
                    Physics2D.Contact(Find(w[1]), Find(w[2]));
                    break;
                case "track":
                case "lose":
                    // track and lose share one call, differing only in the tracked flag.
                    Vuforia.TrackableBehaviour.SetTracked(Find(w[1]), w[0] == "track");
                    break;
                case "load":
                    Application.LoadLevel(w[1]);
                    break;
                case "show":
                    // show and unknown commands print and return without running a frame, so they
                    // leave the game where it was.
                    Console.Write(w.Count > 1 ? Describe(Find(w[1])) : Show());
                    return;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    return;
            }
            // Every command that breaks out of the switch runs one more frame, so its effects
            // appear before the next command.
            Frame();
        }

        /// <summary>
        /// The first of InputField, UILabel and Text found on the object takes the text; an object
        /// with none of them throws.
        /// </summary>
        static void Type(GameObject go, string text)
        {
            InputField field = go.GetComponent<InputField>();
            if (field != null) { field.text = text; return; }
            var label = go.GetComponent<UILabel>();
            if (label != null) { label.text = text; return; }
            Text t = go.GetComponent<Text>() ?? throw new Exception(go.name + " has no input field");
            t.text = text;
        }

        /// <summary>
        /// The last position of each of the two fingers: after began 0 0 0 0, a moved 10 10 0 0
        /// gives finger 0 a delta of (10,10).
        /// </summary>
        static readonly Vector2[] lastTouch = new Vector2[2];
        static void Touch(List<string> w)
        {
            // Both fingers share one phase; the command needs four numbers, x and y for finger 0
            // and then for finger 1.
            var phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
            var touches = new UnityEngine.Touch[2];
            for (int i = 0; i < 2; i++)
            {
                var p = new Vector2(F(w[2 + 2 * i]), F(w[3 + 2 * i]));
                touches[i] = new UnityEngine.Touch { fingerId = i, position = p, phase = phase, tapCount = 1, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : p - lastTouch[i] };
                lastTouch[i] = p;
            }
            Input.QueueTouches(touches);
        }

        /// <summary>Drag handlers in order: begin, drag to the point, end; the pointer follows, over the
        /// surface the object lies on. Without handlers, an EventTrigger's public methods of those names
        /// (the begin one before the pointer moves).</summary>
        static void Drag(GameObject go, Vector2 to)
        {
            // pressPosition is the pointer before the drag and delta is the whole move, so
            // handlers see one jump: from (0,0) to (100,50) gives delta (100,50).
            var data = new PointerEventData(null) { position = to, pointerDrag = go, pressPosition = Input.mousePosition, dragging = true };
            // The parent stands for the surface under the pointer; a root object points at itself.
            data.pointerEnter = go.transform.parent != null ? go.transform.parent.gameObject : go;
            data.delta = to - (Vector2)Input.mousePosition;
            // trigger is true for objects without IDragHandler, whose drag methods are reached by
            // name through SendMessage.
            bool trigger = go.GetComponent<IDragHandler>() == null;
            if (trigger) go.SendMessage("OnBeginDrag", SendMessageOptions.DontRequireReceiver);
            Input.mousePosition = to;
            foreach (var h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
            foreach (var h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
            foreach (var h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
            // The drag and end messages go out after the pointer has reached the target.
            if (trigger) foreach (string m in new[] { "OnDrag", "OnEndDrag" }) go.SendMessage(m, SendMessageOptions.DontRequireReceiver);
        }

        static void Pointer(GameObject go, bool down)
        {
            // Only this object's own handlers are called, with the current mouse position; no
            // raycast picks the receiver.
            var data = new PointerEventData(null) { position = Input.mousePosition, pointerPress = go };
            if (down) foreach (var h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
            else foreach (var h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        }

        /// <summary>The active objects with what they show, one a line, indented by depth, then the skybox.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            // Starts from the roots in hierarchy order, each printed with its active subtree.
            foreach (GameObject root in Engine.AllInHierarchyOrder().Where(g => g.transform.parent == null).ToList())
                ShowTree(root, 0, sb);
            if (RenderSettings.skybox != null) sb.Append("skybox ").Append(RenderSettings.skybox.name).Append('\n');
            return sb.ToString();
        }

        static void ShowTree(GameObject go, int depth, StringBuilder sb)
        {
            // Returning here skips the children too, so an inactive object hides its whole
            // subtree.
            if (!go.activeInHierarchy) return;
            sb.Append(new string(' ', depth * 2)).Append(go.name).Append(Summary(go)).Append('\n');
            foreach (Transform c in go.transform) ShowTree(c.gameObject, depth + 1, sb);
        }

        static string Summary(GameObject go)
        {
            var parts = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t: parts.Add("\"" + t.text + "\""); break;
                    case InputField f: parts.Add("[" + f.text + "]"); break;
                    case Button b: parts.Add(b.interactable ? "(button)" : "(button, off)"); break;
                    case Image i when i.sprite != null: parts.Add("image " + i.sprite.name); break;
                    case SpriteRenderer s when s.sprite != null: parts.Add("sprite " + s.sprite.name); break;
                    case UILabel l: parts.Add("\"" + l.text + "\""); break;
                }
            }
            // A position is printed only for non-UI objects away from the origin.
            if (!(go.transform is RectTransform) && go.transform.position != Vector3.zero) parts.Add("at " + go.transform.position);
            // Parts are separated by two spaces: a button built by Kit prints "Start  (button)",
            // and its child prints "Text  "OK"".
            return parts.Count == 0 ? "" : "  " + string.Join("  ", parts);
        }

        /// <summary>One object's components with their fields.</summary>
        public static string Describe(GameObject go)
        {
            var sb = new StringBuilder();
            sb.Append(go.name).Append(go.activeInHierarchy ? "" : " (inactive)").Append("  tag ").Append(go.tag)
              .Append("  at ").Append(go.transform.position).Append("  scale ").Append(go.transform.localScale).Append('\n');
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Transform) continue;
                sb.Append("  ").Append(c.GetType().Name).Append(c is Behaviour b && !b.enabled ? " (disabled)" : "").Append('\n');
                // Animator parameters are listed under their component before any fields.
                if (c is Animator a)
                    foreach (var p in a.Parameters) sb.Append("    ").Append(p.Key).Append(" = ").Append(p.Value).Append('\n');
                // Walks from the component's type up to, but not including, MonoBehaviour,
                // Behaviour or Component, printing declared fields, private ones too. Fields whose
                // names contain '<' are skipped.
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.Name.Contains("<")) sb.Append("    ").Append(f.Name).Append(" = ").Append(Value(f.GetValue(c))).Append('\n');
            }
            return sb.ToString();
        }

        static string Value(object v)
        {
            if (v == null) return "null";
            // Checked before UnityEngine.Object, which would print only the name.
            if (v is Material m) return m.name + " (color " + m.color + ", shader " + m.shader?.name + ", texture " + (m.mainTexture?.name ?? "none") + ", offset " + m.mainTextureOffset + ")";
            // A destroyed Unity object compares equal to null, so a reference still held in a
            // field prints as destroyed rather than by name.
            if (v is UnityEngine.Object o) return o == null ? "null (destroyed)" : o.name;
            // Strings are checked before IEnumerable, which they also are, so they print quoted
            // rather than as characters.
            if (v is string s) return "\"" + s + "\"";
            // Arrays and lists print each element through Value, for example [a, "b", null].
            if (v is System.Collections.IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
            return v.ToString();
        }
    }
}
