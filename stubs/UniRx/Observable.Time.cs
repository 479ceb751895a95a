// Stand-in for UniRx: the time operators of Observable (Timer, Interval, Delay,
// DelaySubscription, Throttle, ThrottleFirst, Timeout, Buffer by time) and SubscribeOn.
// Without a scheduler they run on Scheduler.MainThread, in the frames' scaled time.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Timer(dueTime, Scheduler.DefaultSchedulers.TimeBasedOperations);
        }

        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler)
        {
            return Create<long>(o => scheduler.Schedule(dueTime, () =>
            {
                o.OnNext(0L);
                o.OnCompleted();
            }));
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Interval(period, Scheduler.DefaultSchedulers.TimeBasedOperations);
        }

        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler)
        {
            return Create<long>(o =>
            {
                var count = 0L;
                return SchedulePeriodic(scheduler, period, () => o.OnNext(count++));
            });
        }

        private static IDisposable SchedulePeriodic(IScheduler scheduler, TimeSpan period, Action action)
        {
            var periodic = scheduler as ISchedulerPeriodic;
            if (periodic != null)
            {
                return periodic.SchedulePeriodic(period, action);
            }
            // Otherwise each tick schedules the next.
            var serial = new SerialDisposable();
            Action tick = null;
            tick = () =>
            {
                action();
                if (!serial.IsDisposed)
                {
                    serial.Disposable = scheduler.Schedule(period, tick);
                }
            };
            serial.Disposable = scheduler.Schedule(period, tick);
            return serial;
        }

        /// <summary>
        /// Delays each value and the completion by the due time; an error passes at once.
        /// </summary>
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            var scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;
            return Create<T>(o =>
            {
                var group = new CompositeDisposable();
                // Each pending notification leaves the group once it has run.
                Action<Action> later = action =>
                {
                    var pending = new SingleAssignmentDisposable();
                    group.Add(pending);
                    pending.Disposable = scheduler.Schedule(dueTime, () =>
                    {
                        group.Remove(pending);
                        action();
                    });
                };
                group.Add(source.Subscribe(x => later(() => o.OnNext(x)), o.OnError, () => later(o.OnCompleted)));
                return group;
            });
        }

        public static IObservable<T> DelaySubscription<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return source.DelaySubscription(dueTime, Scheduler.DefaultSchedulers.TimeBasedOperations);
        }

        public static IObservable<T> DelaySubscription<T>(this IObservable<T> source, TimeSpan dueTime, IScheduler scheduler)
        {
            return Create<T>(o =>
            {
                // The wait is held apart, so a scheduler that runs at once cannot drop the
                // subscription.
                var serial = new SerialDisposable();
                var wait = new SingleAssignmentDisposable();
                serial.Disposable = wait;
                wait.Disposable = scheduler.Schedule(dueTime, () => serial.Disposable = source.Subscribe(o));
                return serial;
            });
        }

        /// <summary>
        /// Emits a value only once the source has been quiet for the due time after it; the
        /// completion lets a waiting value out first.
        /// </summary>
        public static IObservable<T> Throttle<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            var scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;
            return Create<T>(o =>
            {
                var gate = new object();
                var timer = new SerialDisposable();
                var hasValue = false;
                var latest = default(T);
                var id = 0L;
                var subscription = source.Subscribe(x =>
                {
                    long current;
                    lock (gate)
                    {
                        hasValue = true;
                        latest = x;
                        current = ++id;
                    }
                    timer.Disposable = scheduler.Schedule(dueTime, () =>
                    {
                        lock (gate)
                        {
                            if (hasValue && id == current)
                            {
                                hasValue = false;
                                o.OnNext(latest);
                            }
                        }
                    });
                }, ex =>
                {
                    timer.Dispose();
                    lock (gate)
                    {
                        hasValue = false;
                        o.OnError(ex);
                    }
                }, () =>
                {
                    timer.Dispose();
                    lock (gate)
                    {
                        if (hasValue)
                        {
                            hasValue = false;
                            o.OnNext(latest);
                        }
                        o.OnCompleted();
                    }
                });
                return new CompositeDisposable(subscription, timer);
            });
        }

        /// <summary>
        /// Emits a value, then drops the values that come within the due time after it.
        /// </summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            var scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;
            return Create<T>(o =>
            {
                var gate = new object();
                var isOpen = true;
                var timer = new SerialDisposable();
                var subscription = source.Subscribe(x =>
                {
                    lock (gate)
                    {
                        if (!isOpen)
                        {
                            return;
                        }
                        isOpen = false;
                    }
                    o.OnNext(x);
                    timer.Disposable = scheduler.Schedule(dueTime, () =>
                    {
                        lock (gate)
                        {
                            isOpen = true;
                        }
                    });
                }, o.OnError, o.OnCompleted);
                return new CompositeDisposable(subscription, timer);
            });
        }

        /// <summary>
        /// Fails with a TimeoutException when the source gives nothing for the due time, counted
        /// from the subscription and then from each value.
        /// </summary>
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            var scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;
            return Create<T>(o =>
            {
                var gate = new object();
                var id = 0L;
                var isDone = false;
                var timer = new SerialDisposable();
                Action<long> arm = null;
                arm = current => timer.Disposable = scheduler.Schedule(dueTime, () =>
                {
                    lock (gate)
                    {
                        if (isDone || id != current)
                        {
                            return;
                        }
                        isDone = true;
                    }
                    o.OnError(new TimeoutException());
                });
                arm(0L);
                var subscription = source.Subscribe(x =>
                {
                    long current;
                    lock (gate)
                    {
                        if (isDone)
                        {
                            return;
                        }
                        current = ++id;
                    }
                    o.OnNext(x);
                    arm(current);
                }, ex =>
                {
                    lock (gate)
                    {
                        if (isDone)
                        {
                            return;
                        }
                        isDone = true;
                    }
                    timer.Dispose();
                    o.OnError(ex);
                }, () =>
                {
                    lock (gate)
                    {
                        if (isDone)
                        {
                            return;
                        }
                        isDone = true;
                    }
                    timer.Dispose();
                    o.OnCompleted();
                });
                return new CompositeDisposable(subscription, timer);
            });
        }

        /// <summary>
        /// Emits the values gathered in each time window, or sooner when count values have come.
        /// </summary>
        public static IObservable<IList<T>> Buffer<T>(this IObservable<T> source, TimeSpan timeSpan, int count)
        {
            var scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;
            return Create<IList<T>>(o =>
            {
                var gate = new object();
                var list = new List<T>();
                var timer = new SerialDisposable();
                Action flush = () =>
                {
                    List<T> full;
                    lock (gate)
                    {
                        full = list;
                        list = new List<T>();
                    }
                    o.OnNext(full);
                };
                Action restart = null;
                restart = () => timer.Disposable = SchedulePeriodic(scheduler, timeSpan, flush);
                restart();
                var subscription = source.Subscribe(x =>
                {
                    bool isFull;
                    lock (gate)
                    {
                        list.Add(x);
                        isFull = list.Count >= count;
                    }
                    if (isFull)
                    {
                        flush();
                        restart();
                    }
                }, o.OnError, () =>
                {
                    timer.Dispose();
                    flush();
                    o.OnCompleted();
                });
                return new CompositeDisposable(subscription, timer);
            });
        }

        /// <summary>
        /// Hands each notification to the scheduler, in order; disposal drops those not yet run.
        /// </summary>
        private static IObservable<T> ObserveOn<T>(IObservable<T> source, IScheduler scheduler)
        {
            // ObserveOn is private here and takes its source as a plain argument, unlike UniRx,
            // where it is a public extension method on IObservable<T>.
            return Create<T>(o =>
            {
                var cancel = new BooleanDisposable();
                Action<Action> post = action => scheduler.Schedule(() =>
                {
                    if (!cancel.IsDisposed)
                    {
                        action();
                    }
                });
                var subscription = source.Subscribe(
                    x => post(() => o.OnNext(x)),
                    ex => post(() => o.OnError(ex)),
                    () => post(o.OnCompleted));
                return new CompositeDisposable(subscription, cancel);
            });
        }

        public static IObservable<T> SubscribeOn<T>(this IObservable<T> source, IScheduler scheduler)
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                var scheduled = new SingleAssignmentDisposable();
                serial.Disposable = scheduled;
                scheduled.Disposable = scheduler.Schedule(() => serial.Disposable = source.Subscribe(o));
                return serial;
            });
        }
    }
}
