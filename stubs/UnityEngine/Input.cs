// Stand-in for the Unity engine's Input. There is no keyboard or mouse: the host presses keys and
// the button for the next frame, and moves the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool held, heldBefore;

        /// <summary>Host side: settable.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldBefore;

        /// <summary>Host side: the key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        /// <summary>Host side: the left button is down during the next frame.</summary>
        public static void PressMouseButton() => held = true;

        internal static void EndFrame()
        {
            keys.Clear();
            heldBefore = held;
            held = false;
        }

        internal static void Reset()
        {
            EndFrame();
            heldBefore = false;
            mousePosition = Vector3.zero;
        }
    }
}
