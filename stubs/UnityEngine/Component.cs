// Stand-in for UnityEngine.Component and Behaviour: a part of a GameObject, with the GameObject's
// lookups and the enabled switch.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (this is Transform) { m_gameObject.DestroyNow(); return; }
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null && mb.m_enabledCalled) Lifecycle.Call(mb, "OnDisable", null);
            if (mb != null && mb.m_awoken) Lifecycle.Call(mb, "OnDestroy", null);
            m_destroyed = true;
            m_gameObject.m_components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb != null && mb.m_awoken && m_gameObject.activeInHierarchy) Lifecycle.EnableChanged(mb, value);
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }
}
