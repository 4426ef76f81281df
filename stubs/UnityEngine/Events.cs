// Stand-in for UnityEngine.Events: UnityAction and UnityEvent (the listener list behind Button.onClick).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in m_listeners.ToArray()) call();
        }
    }
}
