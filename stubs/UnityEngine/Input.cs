// Stand-in for Unity's Input (not the real engine): the host simulates a press for the next frame.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        private static bool s_PendingMouse;
        private static bool s_MouseDown;
        private static Vector3 s_PendingPos;
        private static KeyCode s_PendingKey;
        private static KeyCode s_KeyDown;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Any button index reports the same simulated press in this stub, unlike Unity, which
            // tracks each mouse button separately.
            return s_MouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeyDown == key;
        }

        public static void SimulateMouseDown(Vector3 screenPos)
        {
            s_PendingMouse = true;
            s_PendingPos = screenPos;
        }

        public static void SimulateKeyDown(KeyCode key)
        {
            s_PendingKey = key;
        }

        internal static void BeginFrame()
        {
            s_MouseDown = s_PendingMouse;
            if (s_PendingMouse)
            {
                mousePosition = s_PendingPos;
            }
            s_KeyDown = s_PendingKey;
            s_PendingMouse = false;
            s_PendingKey = 0;
        }
    }
}
