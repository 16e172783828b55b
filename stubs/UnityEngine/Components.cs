// Stand-in for Unity's built-in components and assets: cameras with a fixed orthographic view,
// renderers, materials, sprites, animators, audio sources and skyboxes that hold the values set on
// them, and 2D physics (velocity, gravity, forces). A renderer draws nothing. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        public static Camera main
        {
            get
            {
                return Engine.AllInHierarchyOrder().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>World units to 0..1 across the view: the camera's position is the centre, the
        /// view 2 × orthographicSize high.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            // The view is always treated as orthographic and unrotated, and rotation and
            // fieldOfView are ignored, while Unity projects through the camera's full transform
            // and projection.
            Vector3 c = transform.position;
            float h = 2f * orthographicSize, w = h * aspect;
            return new Vector3((p.x - c.x) / w + 0.5f, (p.y - c.y) / h + 0.5f, p.z - c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, while Unity's Shader.Find returns null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object
    {
        public int width = 1, height = 1;
    }

    public class Texture2D : Texture
    {
        /// <summary>A one-pixel white PNG: the blank placeholder for art and screen captures.</summary>
        public static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Any non-null data counts as loaded and the width and height stay as they were, while
        /// Unity decodes the image and resizes the texture to it.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture?.name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset;
            foreach (var p in source.properties) properties[p.Key] = p.Value;
        }
        public void SetColor(string property, Color value) { if (property == "_Color") color = value; properties[property] = value; }
        public void SetTextureOffset(string property, Vector2 offset) { if (property == "_MainTex") mainTextureOffset = offset; properties[property + "_ST"] = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal Material sharedMaterialValue = new Material();
        bool ownMaterial;
        /// <summary>Reading material gives the renderer its own copy, as Unity does.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterialValue = sharedMaterialValue == null ? new Material() : new Material(sharedMaterialValue); ownMaterial = true; }
                return sharedMaterialValue;
            }
            set { sharedMaterialValue = value; ownMaterial = true; }
        }
        public Material sharedMaterial { get { return sharedMaterialValue; } set { sharedMaterialValue = value; ownMaterial = false; } }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        /// <summary>The parameters as set, for the player's `show`.</summary>
        public IReadOnlyDictionary<string, object> Parameters { get { return parameters; } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The source counts as playing even with no clip, and it stays so until Stop, while in
        /// Unity isPlaying turns false when a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public class Canvas : Behaviour { }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        public bool simulated = true;
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Velocity changes at once here, while Unity gathers forces and applies them at the
            // next physics step.
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        /// <summary>A body that is not kinematic gains gravity and moves by its velocity.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            // Nothing here detects collisions, so bodies pass through each other, and contact
            // messages come only from Contact, unlike Unity's 2D physics.
            foreach (GameObject g in Engine.AllInHierarchyOrder().Where(g => g.activeInHierarchy).ToList())
                foreach (Rigidbody2D rb in g.GetComponents<Rigidbody2D>())
                {
                    if (rb.isKinematic || !rb.simulated) continue;
                    rb.velocity += gravity * rb.gravityScale * dt;
                    rb.transform.position += (Vector3)(rb.velocity * dt);
                }
        }

        /// <summary>The player's `contact`: A and B touch; both get their trigger or collision message, unless a collider is off.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider a3 = a.GetComponent<Collider>(), b3 = b.GetComponent<Collider>();
            if (a3 != null && b3 != null) { Send3D(a, b3); Send3D(b, a3); return; }
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if ((ca != null && !ca.enabled) || (cb != null && !cb.enabled)) return;
            bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
            Send(a, b, cb, trigger);
            Send(b, a, ca, trigger);
        }

        /// <summary>3D colliders on both: OnCollisionEnter(Collision).</summary>
        static void Send3D(GameObject to, Collider other)
        {
            if (to.destroyed || !to.activeInHierarchy) return;
            foreach (MonoBehaviour mb in to.GetComponents<MonoBehaviour>())
                if (mb.enabled) Engine.Call(mb, "OnCollisionEnter", new Collision { collider = other });
        }

        static void Send(GameObject to, GameObject other, Collider2D otherCollider, bool trigger)
        {
            if (to.destroyed || !to.activeInHierarchy) return;
            if (otherCollider == null) otherCollider = other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>();
            object arg = trigger ? otherCollider : (object)new Collision2D { collider = otherCollider };
            foreach (MonoBehaviour mb in to.GetComponents<MonoBehaviour>())
                if (mb.enabled) Engine.Call(mb, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", arg);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider?.gameObject; } }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider?.gameObject; } }
    }
}
