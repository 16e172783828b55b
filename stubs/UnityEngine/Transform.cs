// Stand-in for Unity's Transform and RectTransform: parent and children in order, positions through
// the parents' positions and scales; rotations and euler angles are stored values. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Vector3 localScaleValue = Vector3.one;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localEuler;

        public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentRef) return;
            Vector3 world = position;
            Vector3 worldScale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentRef != null) parentRef.children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            parentRef = newParent;
            if (newParent != null) newParent.children.Add(this);
            else if (!gameObject.isPrefab) Engine.AddRoot(gameObject);
            if (worldPositionStays)
            {
                position = world;
                Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
                localScaleValue = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            Engine.ActiveChanged(gameObject, wasActive);
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentRef) if (t == p) return true;
            return false;
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScaleValue;
                for (Transform p = parentRef; p != null; p = p.parentRef) s = Vector3.Scale(s, p.localScaleValue);
                return s;
            }
        }
        public Vector3 position
        {
            // Parent rotations are left out, so this is only offset plus scale, unlike Unity's
            // world position.
            get { return parentRef == null ? localPos : parentRef.position + Vector3.Scale(parentRef.lossyScale, localPos); }
            set
            {
                if (parentRef == null) { localPos = value; return; }
                Vector3 ps = parentRef.lossyScale, d = value - parentRef.position;
                localPos = new Vector3(Div(d.x, ps.x), Div(d.y, ps.y), Div(d.z, ps.z));
            }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; localEuler = value.eulerAngles; } }
        /// <summary>
        /// Returns the local rotation, whereas Unity's rotation is the world rotation including the
        /// parents'.
        /// </summary>
        public Quaternion rotation { get { return localRot; } set { localRotation = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; localRot = Quaternion.Euler(value); } }
        public Vector3 eulerAngles { get { return localEuler; } set { localEulerAngles = value; } }

        public void Translate(Vector3 translation) { position = position + translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
    }

    public sealed class RectTransform : Transform { }
}
