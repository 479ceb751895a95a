// Stand-in for UniRx: the main-thread schedulers, which run work from MainThreadDispatcher's
// Update and count due times in the frames' scaled (or unscaled) time.
using System;
using UnityEngine;

namespace UniRx
{
    public static partial class Scheduler
    {
        private static IScheduler _mainThread;
        private static IScheduler _mainThreadIgnoreTimeScale;

        /// <summary>
        /// Internal in this stub, unlike UniRx, where Scheduler.MainThread is public.
        /// </summary>
        internal static IScheduler MainThread
        {
            get { return _mainThread ?? (_mainThread = new MainThreadScheduler(false)); }
        }

        public static IScheduler MainThreadIgnoreTimeScale
        {
            get { return _mainThreadIgnoreTimeScale ?? (_mainThreadIgnoreTimeScale = new MainThreadScheduler(true)); }
        }

        private sealed class MainThreadScheduler : IScheduler, ISchedulerPeriodic
        {
            private readonly bool _ignoreTimeScale;

            public MainThreadScheduler(bool ignoreTimeScale)
            {
                _ignoreTimeScale = ignoreTimeScale;
                MainThreadDispatcher.Initialize();
            }

            private float DeltaTime
            {
                get { return _ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime; }
            }

            public IDisposable Schedule(Action action)
            {
                var cancel = new BooleanDisposable();
                MainThreadDispatcher.Post(() =>
                {
                    if (!cancel.IsDisposed)
                    {
                        action();
                    }
                });
                return cancel;
            }

            /// <summary>
            /// Runs the action in the first frame by which the frames' time since this call adds
            /// up to the due time.
            /// </summary>
            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                var cancel = new BooleanDisposable();
                var due = Normalize(dueTime).TotalSeconds;
                var elapsed = 0.0;
                MainThreadDispatcher.AddFrameWork(() =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    elapsed += DeltaTime;
                    if (elapsed < due)
                    {
                        return true;
                    }
                    action();
                    return false;
                });
                return cancel;
            }

            public IDisposable SchedulePeriodic(TimeSpan period, Action action)
            {
                var cancel = new BooleanDisposable();
                var span = Normalize(period).TotalSeconds;
                var elapsed = 0.0;
                MainThreadDispatcher.AddFrameWork(() =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    elapsed += DeltaTime;
                    // At most one tick a frame, as with a coroutine.
                    if (elapsed >= span)
                    {
                        elapsed = span > 0 ? Math.Min(elapsed - span, span) : 0;
                        action();
                    }
                    return !cancel.IsDisposed;
                });
                return cancel;
            }
        }
    }
}
