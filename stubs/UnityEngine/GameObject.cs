// Stand-in for UnityEngine.GameObject: active state, tag and layer, the component list, lookups by
// type (a blank placeholder answers any component asked of it) and GameObject.Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_scene = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal bool m_placeholder;
        internal bool m_dontDestroy;
        Transform m_transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_inScene = inScene;
            if (inScene) s_scene.Add(this);
            // Every object gets a RectTransform here, where a plain GameObject in Unity gets a
            // Transform.
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return m_transform; } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            GameObject[] all = s_scene.ToArray();
            foreach (GameObject go in all)
                if (!go.m_destroyed) yield return go;
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) Lifecycle.ActiveChanged(this, now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return m_transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_placeholder) Placeholder.Fill(c);
            Placeholder.SerializerDefaults(c);
            if (m_inScene && activeInHierarchy) Lifecycle.Added(c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal Component Answer(Type type)
        {
            Component c = FindComponent(type);
            // Asked of a placeholder, a missing concrete component type is added and returned;
            // Unity's lookups give null for a missing component.
            if (c == null && m_placeholder && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type)) c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)Answer(typeof(T)); }

        public Component GetComponent(Type type) { return Answer(type); }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(this, list, true);
            if (list.Count > 0) return list[0];
            return (T)(object)Answer(typeof(T));
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(this, list, false);
            if (list.Count == 0)
            {
                Component c = Answer(typeof(T));
                if (c != null) list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> list, bool first)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components)
            {
                if (!c.m_destroyed && c is T)
                {
                    list.Add((T)(object)c);
                    if (first) return;
                }
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
            {
                Collect(child.gameObject, list, first);
                if (first && list.Count > 0) return;
            }
        }

        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour && !c.m_destroyed) Lifecycle.Call((MonoBehaviour)c, methodName, value);
        }

        /// <summary>
        /// Only an exact name matches here; Unity's Find also takes a path of names joined by
        /// slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in AllObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (m_inScene && activeInHierarchy) Lifecycle.ActiveChanged(this, false);
            foreach (Transform child in m_transform.m_children.ToArray())
                child.gameObject.DestroyNow();
            foreach (Component c in m_components.ToArray())
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).m_awoken) Lifecycle.Call((MonoBehaviour)c, "OnDestroy", null);
                c.m_destroyed = true;
            }
            if (m_transform.m_parent != null) m_transform.m_parent.m_children.Remove(m_transform);
            m_destroyed = true;
            s_scene.Remove(this);
        }
    }
}
