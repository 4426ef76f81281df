// Stand-in for UnityEngine.Input: the frame loop's caller sets the pointer and presses keys.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }

        // Stand-in only: GetKeyDown(key) answers true until the end of the current (or next) frame.
        public static void PressKey(KeyCode key) { s_down.Add(key); }

        internal static void EndFrame() { s_down.Clear(); }
    }
}
