// Stand-in for the Unity engine (UnityEngine): the frame loop. Unity drives frames itself; here the program's
// start (Start/) drives them through this class. Per-frame work of other libraries (UniRx's
// MainThreadDispatcher, DOTween's updater) needs nothing special: they are MonoBehaviours on
// DontDestroyOnLoad objects and get Update/LateUpdate like any script. Plain code may also hook FrameUpdate,
// and worker threads hand results to the main thread with Post.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly object _gate = new object();
        private static readonly List<Action> _posted = new List<Action>();
        private static readonly AutoResetEvent _wake = new AutoResetEvent(false);
        private static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        private static int _background;
        private static Thread _mainThread = Thread.CurrentThread;

        // The fixed length of a frame, in seconds of game time.
        public static float FrameDelta = 1f / 30f;

        // When set, an exception thrown by a script is rethrown from RunFrame instead of only logged.
        public static bool ThrowOnException;

        // Raised for every exception a script throws into the engine (even when the game turned logging off).
        public static event Action<Exception> ScriptException;

        // Raised each frame after the scripts' Update, before coroutines resume.
        public static event Action FrameUpdate;

        public static bool IsMainThread
        {
            get { return Thread.CurrentThread == _mainThread; }
        }

        // Runs one frame: time, main-thread work, scene loads, Start, Update, coroutines, Invoke, animators
        // and players, LateUpdate, end-of-frame coroutines, then the destroys that fall due.
        public static void RunFrame()
        {
            _mainThread = Thread.CurrentThread;
            WaitForBackground();
            Time.Advance(FrameDelta);
            RunPosted();
            SceneManagement.SceneManager.RunPendingLoads();
            LifeCycle.RunStarts();
            LifeCycle.RunFixedUpdate();
            LifeCycle.RunUpdate();
            var hook = FrameUpdate;
            if (hook != null)
            {
                try
                {
                    hook();
                }
                catch (Exception e)
                {
                    Report(e, null);
                }
            }
            Coroutines.Tick(false);
            Invokes.Tick();
            Animator.UpdateAll();
            MediaClock.UpdateAll();
            LifeCycle.RunStarts();
            LifeCycle.RunLateUpdate();
            Coroutines.Tick(true);
            RunDestroys();
            Input.EndFrame();
        }

        // Makes objects as a scene load does: the build sets up objects and fields freely, and Awake/OnEnable
        // run only when it returns (scene builders registered with SceneManager run this way).
        public static void Build(Action build)
        {
            LifeCycle.Deferred(build);
        }

        // Stand-in only: back to a fresh engine (for a test or a restart). Every object is destroyed (scripts get
        // OnDisable/OnDestroy), queued work and coroutines are dropped, scenes are unloaded (their builders
        // stay registered), time and input start again.
        public static void Reset()
        {
            foreach (var go in GameObject.AllObjects())
            {
                if (go.transform.parent == null)
                {
                    Object.DestroyNow(go);
                }
            }
            lock (_gate)
            {
                _posted.Clear();
            }
            _destroyQueue.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            LifeCycle.Clear();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
            Input.Reset();
        }

        public static void RunFrames(int count)
        {
            for (var i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        // Runs frames until the condition holds (checked before each frame); false if maxFrames ran out first.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (var i = 0; i < maxFrames; i++)
            {
                if (condition())
                {
                    return true;
                }
                RunFrame();
            }
            return condition();
        }

        // Queues work for the main thread; it runs at the start of the next frame. Safe from any thread.
        public static void Post(Action action)
        {
            lock (_gate)
            {
                _posted.Add(action);
            }
            _wake.Set();
        }

        // Background work (e.g. an HTTP request) in flight: while any is, a frame waits up to FrameDelta
        // of real time for it, so frames don't race past a reply that is on its way.
        internal static void BeginBackground()
        {
            Interlocked.Increment(ref _background);
        }

        internal static void EndBackground(Action completeOnMainThread)
        {
            Post(() =>
            {
                Interlocked.Decrement(ref _background);
                completeOnMainThread();
            });
        }

        private static void WaitForBackground()
        {
            if (Thread.VolatileRead(ref _background) == 0)
            {
                return;
            }
            lock (_gate)
            {
                if (_posted.Count > 0)
                {
                    return;
                }
            }
            _wake.WaitOne(TimeSpan.FromSeconds(FrameDelta));
        }

        private static void RunPosted()
        {
            Action[] actions;
            lock (_gate)
            {
                actions = _posted.ToArray();
                _posted.Clear();
            }
            foreach (var action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Report(e, null);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            _destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void RunDestroys()
        {
            var due = _destroyQueue.FindAll(p => p.Value <= Time.time);
            _destroyQueue.RemoveAll(p => p.Value <= Time.time);
            foreach (var p in due)
            {
                Object.DestroyNow(p.Key);
            }
        }

        // Unity calls OnApplicationPause(bool) on every active script when the app goes to/from background.
        public static void SetPaused(bool paused)
        {
            LifeCycle.Broadcast("OnApplicationPause", paused);
        }

        public static void SetFocus(bool focused)
        {
            Application.SetFocus(focused);
            LifeCycle.Broadcast("OnApplicationFocus", focused);
        }

        // As when the app closes: OnApplicationQuit on every active script, then Application.quitting.
        public static void Quit()
        {
            Application.Quit();
        }

        internal static void Report(Exception e, Object context)
        {
            var handler = ScriptException;
            if (handler != null)
            {
                handler(e);
            }
            if (ThrowOnException)
            {
                throw new Exception("Script exception: " + e.Message, e);
            }
            Debug.LogException(e, context);
        }
    }
}
