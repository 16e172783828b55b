/*
 * Builds scene content in code: setup methods create objects through these helpers instead of
 * loading scene files. Obj and Ui make plain objects and RectTransform objects. Add attaches a
 * component and fills its fields by name through Set. Set walks the type's base chain with
 * reflection and converts values on the way: a GameObject becomes the wanted component, and arrays
 * are converted element by element. Text, Field and Button build on these, adding a child Text
 * named "Text"; Sprite, Clip and Material return named empty assets.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace KubePlayer
{
    /// <summary>Marks a static method that registers scenes and Resources when the player starts.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SetupAttribute : Attribute { }

    /// <summary>What a scene builder uses to make the objects that a scene file would hold.</summary>
    public static class Kit
    {
        /// <summary>
        /// DeclaredOnly is combined in at each lookup so that every base type is searched for its
        /// own private members, which a lookup on the derived type does not return.
        /// </summary>
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true)
        {
            var go = new GameObject(name);
            if (tag != null) go.tag = tag;
            // The object is parented before it is deactivated, and a null tag leaves the default
            // tag.
            if (parent != null) go.transform.SetParent(parent, false);
            if (!active) go.SetActive(false);
            return go;
        }

        public static GameObject Ui(string name, Transform parent = null, bool active = true)
        {
            GameObject go = Obj(name, parent, null, active);
            // Adding RectTransform replaces the plain Transform, so the object is laid out as UI
            // under its parent.
            go.AddComponent<RectTransform>();
            return go;
        }

        /// <summary>
        /// fieldValues are name and value pairs: Add&lt;Text&gt;(go, "text", "Hi") sets text to
        /// "Hi". An odd trailing name is ignored.
        /// </summary>
        public static T Add<T>(GameObject go, params object[] fieldValues) where T : Component
        {
            T c = go.AddComponent<T>();
            for (int i = 0; i + 1 < fieldValues.Length; i += 2) Set(c, (string)fieldValues[i], fieldValues[i + 1]);
            return c;
        }

        /// <summary>Sets a field or property by name, private ones too, as the editor's inspector does.</summary>
        public static void Set(object target, string member, object value)
        {
            // Searches from the most derived type upward and stops at the first match, so a field
            // hides a base property of the same name. A read-only property is passed over and the
            // search continues; with no match the call throws MissingFieldException.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Fields | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
                PropertyInfo p = t.GetProperty(member, Fields | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
            }
            throw new MissingFieldException(target.GetType().Name, member);
        }

        public static object Get(object target, string member)
        {
            // Uses the same lookup as Set, except that any property matches, writable or not.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Fields | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = t.GetProperty(member, Fields | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, member);
        }

        static object Convert(object value, Type type)
        {
            // A GameObject[] bound for a Button[] field is rebuilt as a Button[] of each object's
            // component. An array already of the field's type is passed through unchanged.
            if (value is Array a && type.IsArray && !type.IsInstanceOfType(value))
            {
                Type e = type.GetElementType();
                var na = Array.CreateInstance(e, a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Convert(a.GetValue(i), e), i);
                return na;
            }
            // A GameObject given for a component-typed field becomes its component of that type,
            // or null if it has none.
            if (value is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return value;
        }

        public static Text Text(string name, Transform parent, string text = "", bool active = true)
        {
            return Add<Text>(Ui(name, parent, active), "text", text);
        }

        public static InputField Field(string name, Transform parent, bool active = true)
        {
            InputField f = Add<InputField>(Ui(name, parent, active));
            // The InputField shows its value through this child Text; Player's Type writes
            // field.text.
            f.textComponent = Text("Text", f.transform);
            return f;
        }

        public static Button Button(string name, Transform parent, string label = null, bool active = true)
        {
            GameObject go = Ui(name, parent, active);
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            // Without a label, the button gets no Text child.
            if (label != null) Text("Text", go.transform, label);
            return b;
        }

        public static Image Image(string name, Transform parent, string sprite = null, bool active = true)
        {
            Image i = Add<Image>(Ui(name, parent, active));
            if (sprite != null) i.sprite = Sprite(sprite);
            return i;
        }

        /// <summary>Blank placeholder art named after its path.</summary>
        public static Sprite Sprite(string name) { return new Sprite { name = name }; }
        public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
        public static Material Material(string name) { return new Material { name = name }; }

        public static GameObject Camera(string name = "Main Camera", string tag = "MainCamera", Transform parent = null)
        {
            GameObject go = Obj(name, parent, tag);
            go.AddComponent<Camera>();
            go.transform.position = new Vector3(0, 0, -10);
            return go;
        }

        /// <summary>
        /// Gives only the direct children, in sibling order.
        /// </summary>
        public static GameObject[] Children(GameObject parent) { return parent.transform.Cast<Transform>().Select(t => t.gameObject).ToArray(); }
    }
}
