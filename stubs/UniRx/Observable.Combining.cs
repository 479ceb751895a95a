// Stand-in for UniRx: the operators of Observable that join several streams (Merge, Concat,
// Zip, CombineLatest, WhenAll).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>
        /// Subscribes each inner stream as it comes; completes when the outer and every inner
        /// stream have completed.
        /// </summary>
        private static IObservable<T> MergeAll<T>(IObservable<IObservable<T>> sources)
        {
            return Create<T>(o =>
            {
                var gate = new object();
                var group = new CompositeDisposable();
                var isOuterStopped = false;
                var active = 0;
                var outer = new SingleAssignmentDisposable();
                group.Add(outer);
                outer.Disposable = sources.Subscribe(inner =>
                {
                    var innerSubscription = new SingleAssignmentDisposable();
                    lock (gate)
                    {
                        active++;
                    }
                    group.Add(innerSubscription);
                    innerSubscription.Disposable = inner.Subscribe(x =>
                    {
                        lock (gate)
                        {
                            o.OnNext(x);
                        }
                    }, ex =>
                    {
                        lock (gate)
                        {
                            o.OnError(ex);
                        }
                    }, () =>
                    {
                        group.Remove(innerSubscription);
                        lock (gate)
                        {
                            active--;
                            if (isOuterStopped && active == 0)
                            {
                                o.OnCompleted();
                            }
                        }
                    });
                }, ex =>
                {
                    lock (gate)
                    {
                        o.OnError(ex);
                    }
                }, () =>
                {
                    lock (gate)
                    {
                        isOuterStopped = true;
                        if (active == 0)
                        {
                            o.OnCompleted();
                        }
                    }
                });
                return group;
            });
        }

        public static IObservable<T> Merge<T>(this IEnumerable<IObservable<T>> sources)
        {
            return MergeAll(sources.ToObservable());
        }

        public static IObservable<T> Merge<T>(this IObservable<T> first, params IObservable<T>[] seconds)
        {
            var all = new List<IObservable<T>> { first };
            all.AddRange(seconds);
            return MergeAll(all.ToObservable());
        }

        /// <summary>
        /// Subscribes each stream after the one before it has completed.
        /// </summary>
        public static IObservable<T> Concat<T>(this IEnumerable<IObservable<T>> sources)
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                IEnumerator<IObservable<T>> e = sources.GetEnumerator();
                var isRunning = false;
                var again = false;
                Action next = null;
                next = () =>
                {
                    // Loops instead of recursing when a stream completes synchronously.
                    if (isRunning)
                    {
                        again = true;
                        return;
                    }
                    isRunning = true;
                    do
                    {
                        again = false;
                        if (serial.IsDisposed)
                        {
                            break;
                        }
                        bool hasNext;
                        try
                        {
                            hasNext = e.MoveNext();
                        }
                        catch (Exception ex)
                        {
                            o.OnError(ex);
                            break;
                        }
                        if (!hasNext)
                        {
                            o.OnCompleted();
                            break;
                        }
                        var current = new SingleAssignmentDisposable();
                        serial.Disposable = current;
                        current.Disposable = e.Current.Subscribe(o.OnNext, o.OnError, next);
                    }
                    while (again);
                    isRunning = false;
                };
                next();
                return serial;
            });
        }

        public static IObservable<T> Concat<T>(params IObservable<T>[] sources)
        {
            return ((IEnumerable<IObservable<T>>)sources).Concat();
        }

        public static IObservable<T> Concat<T>(this IObservable<T> first, params IObservable<T>[] seconds)
        {
            var all = new List<IObservable<T>> { first };
            all.AddRange(seconds);
            return all.Concat();
        }

        public static IObservable<TResult> Zip<TLeft, TRight, TResult>(this IObservable<TLeft> left, IObservable<TRight> right, Func<TLeft, TRight, TResult> selector)
        {
            return ZipCore(new[] { Box(left), Box(right) }).Select(xs => selector((TLeft)xs[0], (TRight)xs[1]));
        }

        public static IObservable<TResult> Zip<T1, T2, T3, TResult>(this IObservable<T1> source1, IObservable<T2> source2, IObservable<T3> source3, Func<T1, T2, T3, TResult> selector)
        {
            return ZipCore(new[] { Box(source1), Box(source2), Box(source3) }).Select(xs => selector((T1)xs[0], (T2)xs[1], (T3)xs[2]));
        }

        public static IObservable<TResult> CombineLatest<TLeft, TRight, TResult>(this IObservable<TLeft> left, IObservable<TRight> right, Func<TLeft, TRight, TResult> selector)
        {
            return CombineLatestCore(new[] { Box(left), Box(right) }).Select(xs => selector((TLeft)xs[0], (TRight)xs[1]));
        }

        public static IObservable<TResult> CombineLatest<T1, T2, T3, TResult>(this IObservable<T1> source1, IObservable<T2> source2, IObservable<T3> source3, Func<T1, T2, T3, TResult> selector)
        {
            return CombineLatestCore(new[] { Box(source1), Box(source2), Box(source3) })
                .Select(xs => selector((T1)xs[0], (T2)xs[1], (T3)xs[2]));
        }

        public static IObservable<IList<T>> CombineLatest<T>(this IEnumerable<IObservable<T>> sources)
        {
            return CombineLatestCore(BoxAll(sources)).Select(xs => (IList<T>)UnboxAll<T>(xs));
        }

        public static IObservable<T[]> WhenAll<T>(params IObservable<T>[] sources)
        {
            return WhenAllCore(BoxAll(sources)).Select(xs => UnboxAll<T>(xs).ToArray());
        }

        public static IObservable<T[]> WhenAll<T>(this IEnumerable<IObservable<T>> sources)
        {
            return WhenAllCore(BoxAll(sources)).Select(xs => UnboxAll<T>(xs).ToArray());
        }

        public static IObservable<Unit> WhenAll(params IObservable<Unit>[] sources)
        {
            return WhenAllCore(BoxAll(sources)).Select(_ => Unit.Default);
        }

        public static IObservable<Unit> WhenAll(this IEnumerable<IObservable<Unit>> sources)
        {
            return WhenAllCore(BoxAll(sources)).Select(_ => Unit.Default);
        }

        private static IObservable<object> Box<T>(IObservable<T> source)
        {
            return source.Select(x => (object)x);
        }

        private static List<IObservable<object>> BoxAll<T>(IEnumerable<IObservable<T>> sources)
        {
            var boxed = new List<IObservable<object>>();
            foreach (var source in sources)
            {
                boxed.Add(Box(source));
            }
            return boxed;
        }

        private static List<T> UnboxAll<T>(IList<object> values)
        {
            var list = new List<T>(values.Count);
            foreach (var value in values)
            {
                list.Add((T)value);
            }
            return list;
        }

        /// <summary>
        /// Subscribes every source at once and runs the handlers under one lock; the handlers
        /// get the source's index.
        /// </summary>
        private static IObservable<TResult> Join<TResult>(IList<IObservable<object>> sources, Func<IObserver<TResult>, JoinHandlers> makeHandlers)
        {
            return Create<TResult>(o =>
            {
                var gate = new object();
                var handlers = makeHandlers(o);
                var group = new CompositeDisposable();
                if (sources.Count == 0)
                {
                    handlers.OnEmpty();
                    return group;
                }
                for (var i = 0; i < sources.Count; i++)
                {
                    var index = i;
                    group.Add(sources[i].Subscribe(x =>
                    {
                        lock (gate)
                        {
                            handlers.OnNext(index, x);
                        }
                    }, ex =>
                    {
                        lock (gate)
                        {
                            o.OnError(ex);
                        }
                    }, () =>
                    {
                        lock (gate)
                        {
                            handlers.OnCompleted(index);
                        }
                    }));
                }
                return group;
            });
        }

        private sealed class JoinHandlers
        {
            public Action<int, object> OnNext;
            public Action<int> OnCompleted;
            public Action OnEmpty;
        }

        /// <summary>
        /// Emits the sources' latest values each time one emits, once all have a value; completes
        /// when all have completed.
        /// </summary>
        private static IObservable<IList<object>> CombineLatestCore(IList<IObservable<object>> sources)
        {
            return Join<IList<object>>(sources, o =>
            {
                var count = sources.Count;
                var values = new object[count];
                var hasValue = new bool[count];
                var valueCount = 0;
                var completed = 0;
                return new JoinHandlers
                {
                    OnNext = (i, x) =>
                    {
                        values[i] = x;
                        if (!hasValue[i])
                        {
                            hasValue[i] = true;
                            valueCount++;
                        }
                        if (valueCount == count)
                        {
                            o.OnNext(new List<object>(values));
                        }
                    },
                    OnCompleted = i =>
                    {
                        completed++;
                        // A source that ended with no value means no combination can come.
                        if (completed == count || !hasValue[i])
                        {
                            o.OnCompleted();
                        }
                    },
                    OnEmpty = () =>
                    {
                        o.OnNext(new List<object>());
                        o.OnCompleted();
                    }
                };
            });
        }

        /// <summary>
        /// Pairs the sources' values by position; completes when a completed source has no more
        /// queued values.
        /// </summary>
        private static IObservable<IList<object>> ZipCore(IList<IObservable<object>> sources)
        {
            return Join<IList<object>>(sources, o =>
            {
                var count = sources.Count;
                var queues = new Queue<object>[count];
                var isDone = new bool[count];
                for (var i = 0; i < count; i++)
                {
                    queues[i] = new Queue<object>();
                }
                return new JoinHandlers
                {
                    OnNext = (i, x) =>
                    {
                        queues[i].Enqueue(x);
                        foreach (var queue in queues)
                        {
                            if (queue.Count == 0)
                            {
                                return;
                            }
                        }
                        var values = new List<object>(count);
                        foreach (var queue in queues)
                        {
                            values.Add(queue.Dequeue());
                        }
                        o.OnNext(values);
                        for (var j = 0; j < count; j++)
                        {
                            if (isDone[j] && queues[j].Count == 0)
                            {
                                o.OnCompleted();
                                return;
                            }
                        }
                    },
                    OnCompleted = i =>
                    {
                        isDone[i] = true;
                        if (queues[i].Count == 0)
                        {
                            o.OnCompleted();
                        }
                    },
                    OnEmpty = () =>
                    {
                        o.OnNext(new List<object>());
                        o.OnCompleted();
                    }
                };
            });
        }

        /// <summary>
        /// Waits for every source to complete and emits each one's last value once.
        /// </summary>
        private static IObservable<IList<object>> WhenAllCore(IList<IObservable<object>> sources)
        {
            return Join<IList<object>>(sources, o =>
            {
                var count = sources.Count;
                var values = new object[count];
                var completed = 0;
                return new JoinHandlers
                {
                    OnNext = (i, x) => values[i] = x,
                    OnCompleted = i =>
                    {
                        completed++;
                        if (completed == count)
                        {
                            o.OnNext(new List<object>(values));
                            o.OnCompleted();
                        }
                    },
                    OnEmpty = () =>
                    {
                        o.OnNext(new List<object>());
                        o.OnCompleted();
                    }
                };
            });
        }
    }
}
