// Stand-in for UnityEngine.MonoBehaviour: scripts get Awake, OnEnable, Start, Update, OnDisable and
// OnDestroy in Unity's order (driven by FrameLoop), and Invoke/InvokeRepeating by method name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_enabledCalled;

        public void Invoke(string methodName, float time) { FrameLoop.AddInvoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { FrameLoop.AddInvoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { FrameLoop.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { FrameLoop.CancelInvoke(this, methodName); }
    }

    /// <summary>The order in which Unity calls a script's messages.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        /// <summary>The method called name taking at most maxParams parameters, the one-parameter form first.</summary>
        static MethodInfo Find(Type type, string name, int maxParams)
        {
            string key = type.FullName + ":" + name + ":" + maxParams;
            MethodInfo m;
            if (s_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= maxParams && (m == null || mi.GetParameters().Length > 0)) m = mi;
            s_methods[key] = m;
            return m;
        }

        /// <summary>The parameterless method Invoke and InvokeRepeating call, or null.</summary>
        internal static MethodInfo Invokable(MonoBehaviour mb, string name) { return Find(mb.GetType(), name, 0); }

        internal static void Call(MonoBehaviour mb, string name, object arg) { Call(mb, Find(mb.GetType(), name, 1), arg); }

        internal static void Call(MonoBehaviour mb, MethodInfo m, object arg)
        {
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            mb.m_awoken = true;
            Call(mb, "Awake", null);
            if (mb.m_enabled && !mb.m_destroyed && mb.gameObject.activeInHierarchy) { mb.m_enabledCalled = true; Call(mb, "OnEnable", null); }
        }

        internal static void EnableChanged(MonoBehaviour mb, bool on)
        {
            if (on == mb.m_enabledCalled) return;
            mb.m_enabledCalled = on;
            Call(mb, on ? "OnEnable" : "OnDisable", null);
        }

        /// <summary>The object became active or inactive in the hierarchy: its scripts and those below it hear of it.</summary>
        internal static void ActiveChanged(GameObject go, bool on)
        {
            if (!go.m_inScene) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                if (on && !mb.m_awoken) { Added(mb); continue; }
                if (mb.m_enabled) EnableChanged(mb, on);
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) ActiveChanged(child.gameObject, on);
        }
    }
}
