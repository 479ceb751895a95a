// Stand-in for the Unity engine (UnityEngine): Input, Screen and SystemInfo. There is no device: no touches,
// keys or buttons unless the start (or a test) sets them through the stand-in-only setters below, which
// hold for one frame as input does (the frame loop clears "down"/"up" after each frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        A = 97,
        D = 100,
        S = 115,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly List<Touch> _touches = new List<Touch>();
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> _up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static Vector3 acceleration { get; set; }

        public static bool multiTouchEnabled { get; set; } = true;

        public static int touchCount
        {
            get { return _touches.Count; }
        }

        public static Touch[] touches
        {
            get { return _touches.ToArray(); }
        }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
        }

        public static bool GetKey(KeyCode key) { return _held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            float v;
            return _axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        // ---- stand-in only: the start or a test plays the device ---------------------------

        public static void SetTouches(params Touch[] touches)
        {
            _touches.Clear();
            _touches.AddRange(touches);
        }

        public static void PressKey(KeyCode key)
        {
            if (_held.Add(key))
            {
                _down.Add(key);
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (_held.Remove(key))
            {
                _up.Add(key);
            }
        }

        public static void SetAxis(string axisName, float value)
        {
            _axes[axisName] = value;
        }

        internal static void Reset()
        {
            _touches.Clear();
            _held.Clear();
            _axes.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
        }

        // Called by the frame loop after each frame: "down" and "up" last one frame.
        internal static void EndFrame()
        {
            _down.Clear();
            _up.Clear();
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public static class Screen
    {
        // Stand-in only: the size the start gives the device's screen (a phone held upright by default).
        public static int width { get; set; } = 750;

        public static int height { get; set; } = 1334;

        public static Rect safeArea
        {
            get { return new Rect(0f, 0f, width, height); }
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS 14.0" : Application.platform == RuntimePlatform.Android ? "Android OS 10 / API-29" : Environment.OSVersion.ToString(); }
        }

        public static string deviceModel { get; set; } = "Stand-in Device";
    }

    public static class GUIUtility
    {
        // The clipboard of this stand-in: what is copied can be pasted back.
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
