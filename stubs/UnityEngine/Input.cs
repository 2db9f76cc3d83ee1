// Headless stand-in of the Unity engine: Input. No device; the host presses keys (EngineLoop.PressKey)
// and they read as down during the next frame and up during the frame after. A tap (UICamera's click) is the
// mouse button's press over the object it reached.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();   // pressed by the host, down next frame
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();      // down this frame
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();        // released this frame
        private static readonly List<Touch> touchList = new List<Touch>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetKey(KeyCode key) { return down.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }

        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static bool GetMouseButton(int button) { return down.Contains(KeyCode.Mouse0 + button); }

        public static bool anyKeyDown { get { return down.Count > 0; } }

        public static int touchCount { get { return touchList.Count; } }

        public static Touch[] touches { get { return touchList.ToArray(); } }

        public static Touch GetTouch(int index) { return touchList[index]; }

        // The object under the finger at the last press of the mouse button (none for a press on nothing).
        internal static GameObject touched;

        internal static void Press(KeyCode key, GameObject at = null)
        {
            pressed.Add(key);
            if (key == KeyCode.Mouse0) touched = at;
        }

        internal static void BeginFrame()
        {
            up.Clear();
            up.UnionWith(down);
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void EndFrame() { }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            up.Clear();
            touched = null;
            touchList.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
