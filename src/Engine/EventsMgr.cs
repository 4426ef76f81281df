using System;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// Named events: every handler attached to a name is called with the data of each trigger.
    /// </summary>
    public class EventsMgr : Util.Singleton<EventsMgr>
    {
        private Dictionary<string, Action<object>> m_events = new Dictionary<string, Action<object>>();

        public void AttachEvent(string name, Action<object> handler)
        {
            Action<object> handlers;
            m_events.TryGetValue(name, out handlers);
            m_events[name] = handlers + handler;
        }

        /// <summary>
        /// Removes one attachment of the same method on the same object.
        /// </summary>
        public void DetachEvent(string name, Action<object> handler)
        {
            Action<object> handlers;
            if (m_events.TryGetValue(name, out handlers))
                m_events[name] = handlers - handler;
        }

        public void TriggerEvent(string name, object data)
        {
            Action<object> handlers;
            // The delegate is a snapshot, so a handler may attach or detach while it runs.
            if (m_events.TryGetValue(name, out handlers) && handlers != null)
                handlers(data);
        }

        public void TriggerEvent<T>(string name, T data = default(T))
        {
            TriggerEvent(name, (object)data);
        }
    }
}
