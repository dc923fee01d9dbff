// Stand-in for the Unity Standard Assets' cross-platform input: the on-screen controls (the host)
// set axes and press buttons; a press is seen for one frame.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float value) ? value : 0;
        }

        public static bool GetButtonDown(string name)
        {
            return pressed.Contains(name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static void SetButtonDown(string name)
        {
            pressed.Add(name);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        internal static void Clear()
        {
            axes.Clear();
            pressed.Clear();
        }
    }
}
