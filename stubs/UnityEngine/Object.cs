// Stand-in for UnityEngine.Object, the root of Unity's engine objects: names, Instantiate (deep clone
// of a hierarchy with references remapped), deferred Destroy and the "destroyed equals null" rule.
using System;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal int m_id = ++s_nextId;
        internal bool m_destroyed;
        string m_name = "";

        public string name
        {
            get { Component c = this as Component; return c != null && c.m_gameObject != null ? c.m_gameObject.name : m_name; }
            set { Component c = this as Component; if (c != null && c.m_gameObject != null) c.m_gameObject.name = value; else m_name = value ?? ""; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.m_destroyed;
            bool bn = ReferenceEquals(b, null) || b.m_destroyed;
            // Any two null or destroyed objects compare equal here, even two distinct destroyed
            // ones. Unity compares two distinct destroyed objects by instance ID, so it finds them
            // unequal.
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o == null); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            FrameLoop.ScheduleDestroy(obj, t);
        }

        internal virtual void DestroyNow() { m_destroyed = true; }

        internal Object CopyShallow()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = ++s_nextId;
            return o;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c) && c != null) return c;
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone.Copy(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone.Copy(original, parent); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone.Copy(original, null, position, rotation); }
    }
}
