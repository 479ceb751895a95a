// Stand-in for UniRx: IScheduler and the schedulers CurrentThread and ThreadPool
// (MainThread and MainThreadIgnoreTimeScale are in Scheduler.MainThread.cs).
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniRx
{
    public interface IScheduler
    {
        IDisposable Schedule(Action action);

        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    internal interface ISchedulerPeriodic
    {
        IDisposable SchedulePeriodic(TimeSpan period, Action action);
    }

    public static partial class Scheduler
    {
        public static readonly IScheduler CurrentThread = new CurrentThreadScheduler();

        public static readonly IScheduler ThreadPool = new ThreadPoolScheduler();

        private static TimeSpan Normalize(TimeSpan timeSpan)
        {
            return timeSpan >= TimeSpan.Zero ? timeSpan : TimeSpan.Zero;
        }

        public static class DefaultSchedulers
        {
            /// <summary>
            /// Fixed to the main-thread scheduler in this stub; UniRx also gives this property a
            /// setter, so the scheduler can be swapped.
            /// </summary>
            public static IScheduler TimeBasedOperations
            {
                get { return MainThread; }
            }
        }

        /// <summary>
        /// Runs on the calling thread, but work scheduled while other work of this scheduler runs
        /// waits in a queue until that work returns (a trampoline).
        /// </summary>
        private sealed class CurrentThreadScheduler : IScheduler
        {
            [ThreadStatic]
            private static Queue<KeyValuePair<BooleanDisposable, Action>> _queue;

            public IDisposable Schedule(Action action)
            {
                return Schedule(TimeSpan.Zero, action);
            }

            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                var cancel = new BooleanDisposable();
                Action run = () =>
                {
                    var wait = Normalize(dueTime);
                    if (wait.Ticks > 0)
                    {
                        Thread.Sleep(wait);
                    }
                    action();
                };
                if (_queue != null)
                {
                    _queue.Enqueue(new KeyValuePair<BooleanDisposable, Action>(cancel, run));
                    return cancel;
                }
                _queue = new Queue<KeyValuePair<BooleanDisposable, Action>>();
                try
                {
                    run();
                    while (_queue.Count > 0)
                    {
                        var item = _queue.Dequeue();
                        if (!item.Key.IsDisposed)
                        {
                            item.Value();
                        }
                    }
                }
                finally
                {
                    _queue = null;
                }
                return cancel;
            }
        }

        /// <summary>
        /// Runs on pool threads; due times and periods use System.Threading.Timer.
        /// </summary>
        private sealed class ThreadPoolScheduler : IScheduler, ISchedulerPeriodic
        {
            public IDisposable Schedule(Action action)
            {
                var cancel = new BooleanDisposable();
                System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    if (!cancel.IsDisposed)
                    {
                        action();
                    }
                });
                return cancel;
            }

            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                var cancel = new BooleanDisposable();
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    timer.Dispose();
                    if (!cancel.IsDisposed)
                    {
                        action();
                    }
                }, null, Normalize(dueTime), TimeSpan.FromMilliseconds(-1));
                return Disposable.Create(() =>
                {
                    cancel.Dispose();
                    timer.Dispose();
                });
            }

            public IDisposable SchedulePeriodic(TimeSpan period, Action action)
            {
                var gate = new object();
                var cancel = new BooleanDisposable();
                var timer = new Timer(_ =>
                {
                    // One tick at a time, as a timer's ticks may overlap on pool threads.
                    lock (gate)
                    {
                        if (!cancel.IsDisposed)
                        {
                            action();
                        }
                    }
                }, null, Normalize(period), Normalize(period));
                return Disposable.Create(() =>
                {
                    cancel.Dispose();
                    timer.Dispose();
                });
            }
        }
    }
}
