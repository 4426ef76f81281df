// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy, and local and world position,
// rotation and scale composed through the parents. Every object's transform is a RectTransform here,
// since most of the game's objects are UI and nothing needs a 3D object to lack one.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }

        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool was = m_gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = p;
            if (p != null)
            {
                p.m_children.Add(this);
                if (p.m_gameObject.m_inScene && !m_gameObject.m_inScene) MoveIntoScene(m_gameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            bool now = m_gameObject.activeInHierarchy;
            if (was != now) Lifecycle.ActiveChanged(m_gameObject, now);
        }

        internal static void MoveIntoScene(GameObject go)
        {
            go.m_inScene = true;
            GameObject.s_scene.Add(go);
            foreach (Transform c in go.transform.m_children) MoveIntoScene(c.m_gameObject);
        }

        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in t.m_children)
                    if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        /// <summary>
        /// lossyScale is private in this stub, unlike Unity, where it is a public read-only
        /// property.
        /// </summary>
        Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform t = m_parent; t != null; t = t.m_parent)
                    s = new Vector3(s.x * t.localScale.x, s.y * t.localScale.y, s.z * t.localScale.z);
                return s;
            }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
            set { localRotation = m_parent == null ? value : Inverse(m_parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// TransformPoint and InverseTransformPoint are private in this stub, unlike Unity, where
        /// both are public methods.
        /// </summary>
        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            Vector3 w = localRotation * s + localPosition;
            return m_parent == null ? w : m_parent.TransformPoint(w);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = m_parent == null ? p : m_parent.InverseTransformPoint(p);
            Vector3 r = Inverse(localRotation) * (l - localPosition);
            return new Vector3(Div(r.x, localScale.x), Div(r.y, localScale.y), Div(r.z, localScale.z));
        }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
    }

    public partial class RectTransform : Transform
    {
    }
}
