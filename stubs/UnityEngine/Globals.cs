// Stand-in for Unity's Time, Input (with Touch and KeyCode), Debug, Application, legacy Network and
// Screen. The host sets what Input reports and the screen size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Home,
        Menu
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Buttons, axes, keys, touches and the mouse are what the host set; a button or key is down or up
    /// only in the frame its state changed. An axis that is not zero holds the button of its name;
    /// GetAxis moves toward the value the host set at 3 per second, as Unity's keyboard axes do.
    /// </summary>
    public static class Input
    {
        const float Sensitivity = 3f;
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, float> smoothed = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<string> heldBefore = new HashSet<string>();
        static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        /// <summary>
        /// An axis or button the host never set reads as 0 or not held. Unity throws for a name
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => smoothed.TryGetValue(axisName, out float v) ? v : 0f;
        static float Raw(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName) || Raw(buttonName) != 0f;
        public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !heldBefore.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !GetButton(buttonName) && heldBefore.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !keysBefore.Contains(key);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetButton(string buttonName, bool held)
        {
            if (held)
            {
                buttons.Add(buttonName);
            }
            else
            {
                buttons.Remove(buttonName);
            }
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        public static void SetTouches(params Touch[] current) => touches = current;

        internal static void BeginFrame(float dt)
        {
            foreach (KeyValuePair<string, float> axis in axes)
            {
                float v = GetAxis(axis.Key);
                if (axis.Value != 0 && v != 0 && Math.Sign(axis.Value) != Math.Sign(v))
                {
                    v = 0;
                }
                smoothed[axis.Key] = v < axis.Value ? Math.Min(v + Sensitivity * dt, axis.Value) : Math.Max(v - Sensitivity * dt, axis.Value);
            }
        }

        internal static void EndFrame()
        {
            heldBefore = new HashSet<string>(buttons.Concat(axes.Where(a => a.Value != 0f).Select(a => a.Key)));
            keysBefore = new HashSet<KeyCode>(keys);
        }

        internal static void Clear()
        {
            axes.Clear();
            smoothed.Clear();
            buttons.Clear();
            keys.Clear();
            heldBefore.Clear();
            keysBefore.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
            Engine.errors.Add(message?.ToString());
        }
    }

    public static class Application
    {
        /// <summary>
        /// This only logs the call, while Unity's player would exit.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
    }

    /// <summary>The legacy network session; there is none here.</summary>
    public static class Network
    {
        public static bool isClient => false;
        public static bool isServer => false;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// The fullscreen flag is ignored here, while Unity applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
