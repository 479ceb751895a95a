// Stand-in for the Unity engine (UnityEngine): Application. Paths are folders of this machine: under the
// UNITY_STANDIN_DATA environment variable if set, else under the system temp folder. OpenURL is recorded,
// not opened; Quit calls OnApplicationQuit and records that it was asked.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        private static readonly List<string> _openedUrls = new List<string>();
        private static string _root;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        public static event Action quitting;

        public static event Action<bool> focusChanged;

        // Stand-in only: what the start sets to play as a given device (Android by default: a mobile game).
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static string version { get; set; } = "1.0.0";

        public static string identifier { get; set; } = "com.example.game";

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static bool isFocused { get; private set; } = true;

        public static int targetFrameRate { get; set; } = -1;

        // Stand-in only: the start or a test may set it to play offline.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static bool isQuitting { get; private set; }

        public static string persistentDataPath
        {
            get { return Folder("persistent"); }
        }

        public static string temporaryCachePath
        {
            get { return Folder("cache"); }
        }

        public static string streamingAssetsPath
        {
            get { return Folder("streaming"); }
        }

        // Stand-in only: every URL the game asked to open, in order.
        public static IList<string> OpenedUrls
        {
            get { return _openedUrls.AsReadOnly(); }
        }

        private static string Folder(string name)
        {
            if (_root == null)
            {
                var env = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
                _root = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "unity-standin") : env;
            }
            var path = Path.Combine(_root, name);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static void OpenURL(string url)
        {
            _openedUrls.Add(url);
            Debug.Log("[Application.OpenURL] " + url);
        }

        // Browser page scripts don't exist here; the call is logged.
        public static void ExternalEval(string script)
        {
            Debug.Log("[Application.ExternalEval] " + script);
        }

        public static void Quit()
        {
            Quit(0);
        }

        public static void Quit(int exitCode)
        {
            if (isQuitting)
            {
                return;
            }
            isQuitting = true;
            LifeCycle.Broadcast("OnApplicationQuit", null);
            // As Unity does, the preferences are written when the application quits.
            PlayerPrefs.Save();
            var handler = quitting;
            if (handler != null)
            {
                handler();
            }
        }

        internal static void SetFocus(bool focused)
        {
            isFocused = focused;
            var handler = focusChanged;
            if (handler != null)
            {
                handler(focused);
            }
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var threaded = logMessageReceivedThreaded;
            if (threaded != null)
            {
                threaded(condition, stackTrace, type);
            }
            var handler = logMessageReceived;
            if (handler == null)
            {
                return;
            }
            // Unity raises this one on the main thread only; a worker's log arrives on the next frame.
            if (EngineLoop.IsMainThread)
            {
                handler(condition, stackTrace, type);
            }
            else
            {
                EngineLoop.Post(() => handler(condition, stackTrace, type));
            }
        }
    }
}
