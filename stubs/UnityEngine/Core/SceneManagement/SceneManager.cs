// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are not files here. The program's start
// registers a builder for each scene name (SceneManager.RegisterScene, stand-in only) that makes the
// objects the scene holds; loading a scene destroys the roots of the loaded scenes (not those kept by
// DontDestroyOnLoad) and runs the builder. A load happens at the start of the next frame, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A Scene value is only an integer handle looked up in a static table, and loads are queued
    /// and then run by RunPendingLoads. During a load, the builder is handed to LifeCycle.Deferred
    /// while the new scene's handle is the active one. For an additive load, the previous active
    /// handle is then restored.
    /// </summary>
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    [Serializable]
    public struct Scene : IEquatable<Scene>
    {
        private readonly int _handle;

        internal Scene(int handle)
        {
            _handle = handle;
        }

        public int handle
        {
            get { return _handle; }
        }

        public string name
        {
            get { return SceneManager.Info(_handle).Name; }
        }

        public string path
        {
            // Made up from the name under a fixed folder, unlike Unity, which gives the real path
            // of the scene asset.
            get { return IsValid() ? "Assets/Scenes/" + name + ".unity" : string.Empty; }
        }

        public int buildIndex
        {
            get { return IsValid() ? SceneManager.BuildIndexOf(name) : -1; }
        }

        public bool isLoaded
        {
            get { return SceneManager.Info(_handle).Loaded; }
        }

        public int rootCount
        {
            get { return GetRootGameObjects().Length; }
        }

        public bool IsValid()
        {
            return _handle != 0 && SceneManager.Info(_handle).Name != null;
        }

        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (var go in GameObject.AllObjects())
            {
                if (go.transform.parent == null && go.SceneHandle == _handle)
                {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a._handle == b._handle; }
        public static bool operator !=(Scene a, Scene b) { return a._handle != b._handle; }

        public bool Equals(Scene other) { return _handle == other._handle; }
        public override bool Equals(object other) { return other is Scene && Equals((Scene)other); }
        public override int GetHashCode() { return _handle; }
    }

    public static class SceneManager
    {
        internal sealed class SceneInfo
        {
            public string Name;
            public bool Loaded;
        }

        private sealed class PendingLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }

        private static readonly List<string> _buildOrder = new List<string>();
        private static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
        private static readonly Dictionary<int, SceneInfo> _scenes = new Dictionary<int, SceneInfo>();
        private static readonly List<PendingLoad> _pending = new List<PendingLoad>();
        private static readonly SceneInfo _none = new SceneInfo();
        private static int _nextHandle = 1;
        private static int _active;
        private static int _dontDestroy;

        // Unity types these as UnityAction<...>; System.Action keeps the core free of UnityEngine.Events
        // (written on the UI side), and handlers written as lambdas or methods bind to either.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static event Action<Scene> sceneUnloaded;

        public static event Action<Scene, Scene> activeSceneChanged;

        // Stand-in only: the builder makes the objects of the named scene. Build index = order of registering.
        public static void RegisterScene(string name, Action build)
        {
            if (!_builders.ContainsKey(name))
            {
                _buildOrder.Add(name);
            }
            _builders[name] = build;
        }

        // Objects made before any scene is loaded go to an unnamed first scene, as in Unity's first scene.
        internal static int ActiveHandle
        {
            get
            {
                if (_active == 0)
                {
                    _active = NewScene("Untitled");
                }
                return _active;
            }
        }

        internal static int DontDestroyScene
        {
            get
            {
                if (_dontDestroy == 0)
                {
                    _dontDestroy = NewScene("DontDestroyOnLoad");
                }
                return _dontDestroy;
            }
        }

        internal static SceneInfo Info(int handle)
        {
            SceneInfo info;
            return _scenes.TryGetValue(handle, out info) ? info : _none;
        }

        internal static Scene SceneOf(int handle)
        {
            return new Scene(handle);
        }

        internal static int BuildIndexOf(string name)
        {
            return _buildOrder.IndexOf(name);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(ActiveHandle);
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (var pair in _scenes)
            {
                if (pair.Value.Loaded && pair.Value.Name == name)
                {
                    return new Scene(pair.Key);
                }
            }
            return new Scene(0);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Queue(sceneName, mode, null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(_buildOrder[sceneBuildIndex], LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Queue(sceneName, mode, op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return LoadSceneAsync(_buildOrder[sceneBuildIndex], mode);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(sceneName));
        }

        /// <summary>
        /// The scene is unloaded at once and the returned operation is already complete, unlike
        /// Unity, where unloading finishes over later frames.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            Unload(scene.handle);
            op.Complete();
            return op;
        }

        private static void Queue(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (!_builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings (no builder registered).");
                if (op != null)
                {
                    op.Complete();
                }
                return;
            }
            _pending.Add(new PendingLoad { Name = name, Mode = mode, Operation = op });
        }

        // Called by the frame loop at the start of each frame. An async load waits for allowSceneActivation.
        internal static void RunPendingLoads()
        {
            foreach (var load in _pending.ToArray())
            {
                if (load.Operation != null && !load.Operation.allowSceneActivation)
                {
                    load.Operation.SetProgress(0.9f);
                    continue;
                }
                _pending.Remove(load);
                Load(load.Name, load.Mode);
                if (load.Operation != null)
                {
                    load.Operation.Complete();
                }
            }
        }

        private static void Load(string name, LoadSceneMode mode)
        {
            RuntimeInitializer.BeforeFirstScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var handle in new List<int>(_scenes.Keys))
                {
                    if (handle != _dontDestroy && _scenes[handle].Loaded)
                    {
                        Unload(handle);
                    }
                }
            }
            var old = _active;
            var scene = NewScene(name);
            if (mode == LoadSceneMode.Single || _active == 0)
            {
                _active = scene;
            }
            // The builder's objects land in the new scene even when it is loaded additively.
            var keep = _active;
            _active = scene;
            try
            {
                LifeCycle.Deferred(() =>
                {
                    try
                    {
                        _builders[name]();
                    }
                    finally
                    {
                        _active = keep;
                    }
                });
            }
            catch (Exception e)
            {
                EngineLoop.Report(e, null);
            }
            _active = keep;
            if (old != _active && activeSceneChanged != null)
            {
                activeSceneChanged(new Scene(old), new Scene(_active));
            }
            var handler = sceneLoaded;
            if (handler != null)
            {
                handler(new Scene(scene), mode);
            }
            RuntimeInitializer.AfterFirstScene();
        }

        private static void Unload(int handle)
        {
            if (!Info(handle).Loaded)
            {
                return;
            }
            var scene = new Scene(handle);
            foreach (var root in scene.GetRootGameObjects())
            {
                Object.DestroyNow(root);
            }
            _scenes[handle].Loaded = false;
            if (_active == handle)
            {
                // Once the active scene is unloaded, the next read of ActiveHandle makes a fresh
                // scene named Untitled. Unity instead makes another loaded scene active.
                _active = 0;
            }
            var handler = sceneUnloaded;
            if (handler != null)
            {
                handler(scene);
            }
        }

        internal static void Reset()
        {
            _scenes.Clear();
            _pending.Clear();
            _active = 0;
            _dontDestroy = 0;
        }

        private static int NewScene(string name)
        {
            var handle = _nextHandle++;
            _scenes[handle] = new SceneInfo { Name = name, Loaded = true };
            return handle;
        }
    }
}
