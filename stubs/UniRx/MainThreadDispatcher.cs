// Stand-in for UniRx: MainThreadDispatcher, the MonoBehaviour whose Update runs the work queued
// for the main thread and steps the frame and time operators.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        private static MainThreadDispatcher _instance;
        private static int _mainThreadId = -1;

        // Posted actions may come from any thread (a web request completing on a worker).
        private static readonly object _queueGate = new object();
        private static List<Action> _queue = new List<Action>();
        private static List<Action> _running = new List<Action>();

        private readonly List<FrameWork> _frameWorks = new List<FrameWork>();
        private Subject<bool> _onApplicationFocus;

        private sealed class FrameWork
        {
            public int StartFrame;
            public Func<bool> Step;
        }

        /// <summary>
        /// Makes the dispatcher on first use, on a GameObject kept across scene loads.
        /// </summary>
        internal static void Initialize()
        {
            if (_instance != null)
            {
                return;
            }
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
            var gameObject = new GameObject("MainThreadDispatcher");
            _instance = gameObject.AddComponent<MainThreadDispatcher>();
            DontDestroyOnLoad(gameObject);
        }

        internal static MainThreadDispatcher Instance
        {
            get
            {
                Initialize();
                return _instance;
            }
        }

        internal static void Post(Action action)
        {
            lock (_queueGate)
            {
                _queue.Add(action);
            }
        }

        /// <summary>
        /// Runs the step once a frame, from the frame after this one, until it returns false.
        /// </summary>
        internal static void AddFrameWork(Func<bool> step)
        {
            Instance._frameWorks.Add(new FrameWork { StartFrame = Time.frameCount, Step = step });
        }

        internal static bool IsMainThread
        {
            get { return Thread.CurrentThread.ManagedThreadId == _mainThreadId; }
        }

        /// <summary>
        /// Starts the coroutine now on the main thread; from another thread, on the next Update.
        /// </summary>
        internal static IDisposable StartRoutine(IEnumerator routine)
        {
            var instance = Instance;
            if (IsMainThread)
            {
                var started = instance.StartCoroutine(routine);
                return Disposable.Create(() => StopRoutine(started));
            }
            var serial = new SerialDisposable();
            Post(() =>
            {
                if (!serial.IsDisposed)
                {
                    var coroutine = instance.StartCoroutine(routine);
                    serial.Disposable = Disposable.Create(() => StopRoutine(coroutine));
                }
            });
            return serial;
        }

        private static void StopRoutine(Coroutine coroutine)
        {
            if (_instance != null && coroutine != null)
            {
                _instance.StopCoroutine(coroutine);
            }
        }

        public static IObservable<bool> OnApplicationFocusAsObservable()
        {
            var instance = Instance;
            return instance._onApplicationFocus ?? (instance._onApplicationFocus = new Subject<bool>());
        }

        /// <summary>
        /// A second dispatcher is left in place here, while UniRx by default destroys it. Its
        /// Update then also runs posted actions, since RunQueue works on the shared static queue.
        /// </summary>
        private void Awake()
        {
            if (_instance == null)
            {
                _instance = this;
                _mainThreadId = Thread.CurrentThread.ManagedThreadId;
            }
        }

        private void Update()
        {
            RunQueue();
            StepFrameWorks();
        }

        private static void RunQueue()
        {
            lock (_queueGate)
            {
                var swap = _running;
                _running = _queue;
                _queue = swap;
            }
            foreach (var action in _running)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                }
            }
            _running.Clear();
        }

        private void StepFrameWorks()
        {
            var frame = Time.frameCount;
            // Work added during this loop is appended and waits for the next frame.
            var count = _frameWorks.Count;
            for (var i = 0; i < count; i++)
            {
                var work = _frameWorks[i];
                if (work == null || work.StartFrame >= frame)
                {
                    continue;
                }
                bool goOn;
                try
                {
                    goOn = work.Step();
                }
                catch (Exception ex)
                {
                    goOn = false;
                    Debug.LogException(ex);
                }
                if (!goOn)
                {
                    _frameWorks[i] = null;
                }
            }
            _frameWorks.RemoveAll(x => x == null);
        }

        private void OnApplicationFocus(bool focus)
        {
            if (_onApplicationFocus != null)
            {
                _onApplicationFocus.OnNext(focus);
            }
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}
