// Stand-in for UnityEngine.Component and Behaviour: a part of a GameObject, with the GameObject's
// lookups and the enabled switch.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            // Destroying a Transform here destroys its whole GameObject; Unity refuses to destroy
            // a Transform and logs an error instead.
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
