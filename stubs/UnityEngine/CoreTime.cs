// Stand-in for Unity's Time and Input: each frame is 1/60 s of unscaled time; the host says which
// keys, buttons and axes are held in a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Any value is kept, negative ones too, unlike Unity, which only accepts 0 to 100.
        /// </summary>
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get { return StandIn.FrameSeconds * timeScale; } }
        public static float unscaledDeltaTime { get { return StandIn.FrameSeconds; } }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = 0f;
            frameCount = 0;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>(), buttonsBefore = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static readonly HashSet<string> nextButtons = new HashSet<string>();
        static readonly Dictionary<string, float> nextAxes = new Dictionary<string, float>();

        /// <summary>The host holds a key, button or axis for the coming frame.</summary>
        public static void Hold(KeyCode key) { nextKeys.Add(key); }

        public static void HoldButton(string name) { nextButtons.Add(name); }

        public static void HoldAxis(string name, float value) { nextAxes[name] = value; }

        internal static void BeginFrame()
        {
            keys.Clear();
            keys.UnionWith(nextKeys);
            buttons.Clear();
            buttons.UnionWith(nextButtons);
            axes.Clear();
            foreach (KeyValuePair<string, float> a in nextAxes) axes[a.Key] = a.Value;
            nextKeys.Clear();
            nextButtons.Clear();
            nextAxes.Clear();
        }

        internal static void EndFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            buttonsBefore.Clear();
            buttonsBefore.UnionWith(buttons);
        }

        internal static void Reset()
        {
            keys.Clear(); keysBefore.Clear(); nextKeys.Clear();
            buttons.Clear(); buttonsBefore.Clear(); nextButtons.Clear();
            axes.Clear(); nextAxes.Clear();
        }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && keysBefore.Contains(key); }

        /// <summary>
        /// An unknown button name gives false here, where Unity throws for a button its input
        /// settings don't define.
        /// </summary>
        public static bool GetButton(string name) { return buttons.Contains(name); }

        public static bool GetButtonDown(string name) { return buttons.Contains(name) && !buttonsBefore.Contains(name); }

        public static bool GetButtonUp(string name) { return !buttons.Contains(name) && buttonsBefore.Contains(name); }

        /// <summary>
        /// An unknown axis gives 0 rather than Unity's exception, and the held value comes back as
        /// is, with none of Unity's smoothing toward it.
        /// </summary>
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

    }
}
