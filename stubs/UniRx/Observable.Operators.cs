// Stand-in for UniRx: the operators of Observable that work on values alone (Select, Where,
// Do, First, Take, Skip, Scan, Catch, Retry, Finally, Repeat, ...).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>
        /// The building block of the operators: each subscription makes a fresh observer of the
        /// source that writes to the downstream observer.
        /// </summary>
        private static IObservable<TResult> Lift<T, TResult>(IObservable<T> source, Func<IObserver<TResult>, IObserver<T>> makeObserver)
        {
            return Create<TResult>(observer => source.Subscribe(makeObserver(observer)));
        }

        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector)
        {
            return Lift<T, TResult>(source, o => Observer.Create<T>(x =>
            {
                TResult result;
                try
                {
                    result = selector(x);
                }
                catch (Exception ex)
                {
                    o.OnError(ex);
                    return;
                }
                o.OnNext(result);
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, int, TResult> selector)
        {
            return Defer(() =>
            {
                var index = 0;
                return source.Select(x => selector(x, index++));
            });
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Lift<T, T>(source, o => Observer.Create<T>(x =>
            {
                bool pass;
                try
                {
                    pass = predicate(x);
                }
                catch (Exception ex)
                {
                    o.OnError(ex);
                    return;
                }
                if (pass)
                {
                    o.OnNext(x);
                }
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<TResult> SelectMany<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return MergeAll(source.Select(selector));
        }

        public static IObservable<TResult> SelectMany<T, TResult>(this IObservable<T> source, IObservable<TResult> other)
        {
            return source.SelectMany(_ => other);
        }

        public static IObservable<TResult> SelectMany<T, TCollection, TResult>(this IObservable<T> source, Func<T, IObservable<TCollection>> collectionSelector, Func<T, TCollection, TResult> resultSelector)
        {
            return source.SelectMany(x => collectionSelector(x).Select(y => resultSelector(x, y)));
        }

        public static IObservable<TResult> SelectMany<T, TResult>(this IObservable<T> source, Func<T, IEnumerable<TResult>> selector)
        {
            return source.SelectMany(x => selector(x).ToObservable());
        }

        public static IObservable<TResult> SelectMany<T, TCollection, TResult>(this IObservable<T> source, Func<T, IEnumerable<TCollection>> collectionSelector, Func<T, TCollection, TResult> resultSelector)
        {
            return source.SelectMany(x => collectionSelector(x).ToObservable().Select(y => resultSelector(x, y)));
        }

        public static IObservable<TResult> Cast<TSource, TResult>(this IObservable<TSource> source)
        {
            return source.Select(x => (TResult)(object)x);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Do(onNext, null, null);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Do(onNext, onError, null);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Do(onNext, null, onCompleted);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, IObserver<T> observer)
        {
            return source.Do(observer.OnNext, observer.OnError, observer.OnCompleted);
        }

        /// <summary>
        /// Runs the actions before passing each notification on; an exception they throw becomes
        /// the stream's error.
        /// </summary>
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return Lift<T, T>(source, o => Observer.Create<T>(x =>
            {
                try
                {
                    if (onNext != null)
                    {
                        onNext(x);
                    }
                }
                catch (Exception ex)
                {
                    o.OnError(ex);
                    return;
                }
                o.OnNext(x);
            }, ex =>
            {
                try
                {
                    if (onError != null)
                    {
                        onError(ex);
                    }
                }
                catch (Exception inner)
                {
                    o.OnError(inner);
                    return;
                }
                o.OnError(ex);
            }, () =>
            {
                try
                {
                    if (onCompleted != null)
                    {
                        onCompleted();
                    }
                }
                catch (Exception ex)
                {
                    o.OnError(ex);
                    return;
                }
                o.OnCompleted();
            }));
        }

        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return source.Do(null, onError, null);
        }

        public static IObservable<T> DoOnCompleted<T>(this IObservable<T> source, Action onCompleted)
        {
            return source.Do(null, null, onCompleted);
        }

        public static IObservable<T> DoOnTerminate<T>(this IObservable<T> source, Action onTerminate)
        {
            return source.Do(null, _ => onTerminate(), onTerminate);
        }

        public static IObservable<T> DoOnSubscribe<T>(this IObservable<T> source, Action onSubscribe)
        {
            return Create<T>(observer =>
            {
                try
                {
                    onSubscribe();
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                    return Disposable.Empty;
                }
                return source.Subscribe(observer);
            });
        }

        /// <summary>
        /// Runs the action when the subscription is disposed before the stream has ended.
        /// </summary>
        public static IObservable<T> DoOnCancel<T>(this IObservable<T> source, Action onCancel)
        {
            return Create<T>(observer =>
            {
                var isTerminated = false;
                var subscription = source.Subscribe(
                    observer.OnNext,
                    ex =>
                    {
                        isTerminated = true;
                        observer.OnError(ex);
                    },
                    () =>
                    {
                        isTerminated = true;
                        observer.OnCompleted();
                    });
                return Disposable.Create(() =>
                {
                    if (!isTerminated)
                    {
                        onCancel();
                    }
                    subscription.Dispose();
                });
            });
        }

        public static IObservable<T> First<T>(this IObservable<T> source)
        {
            return FirstCore(source, null, false);
        }

        public static IObservable<T> First<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return FirstCore(source, predicate, false);
        }

        public static IObservable<T> FirstOrDefault<T>(this IObservable<T> source)
        {
            return FirstCore(source, null, true);
        }

        private static IObservable<T> FirstCore<T>(IObservable<T> source, Func<T, bool> predicate, bool useDefault)
        {
            var filtered = predicate == null ? source : source.Where(predicate);
            return Lift<T, T>(filtered, o =>
            {
                // The first value is published once, even when the observer throws on it (as UniRx's First).
                var published = false;
                return Observer.Create<T>(x =>
                {
                    if (published)
                    {
                        return;
                    }
                    published = true;
                    o.OnNext(x);
                    o.OnCompleted();
                }, o.OnError, () =>
                {
                    if (published)
                    {
                        return;
                    }
                    if (useDefault)
                    {
                        o.OnNext(default(T));
                        o.OnCompleted();
                    }
                    else
                    {
                        o.OnError(new InvalidOperationException("sequence is empty"));
                    }
                });
            });
        }

        public static IObservable<T> Last<T>(this IObservable<T> source)
        {
            return LastCore(source, null, false);
        }

        public static IObservable<T> Last<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return LastCore(source, predicate, false);
        }

        public static IObservable<T> LastOrDefault<T>(this IObservable<T> source)
        {
            return LastCore(source, null, true);
        }

        private static IObservable<T> LastCore<T>(IObservable<T> source, Func<T, bool> predicate, bool useDefault)
        {
            var filtered = predicate == null ? source : source.Where(predicate);
            return Create<T>(o =>
            {
                var hasValue = false;
                var last = default(T);
                return filtered.Subscribe(x =>
                {
                    hasValue = true;
                    last = x;
                }, o.OnError, () =>
                {
                    if (hasValue || useDefault)
                    {
                        o.OnNext(last);
                        o.OnCompleted();
                    }
                    else
                    {
                        o.OnError(new InvalidOperationException("sequence is empty"));
                    }
                });
            });
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            if (count == 0)
            {
                return Empty<T>();
            }
            return Create<T>(o =>
            {
                var remaining = count;
                return source.Subscribe(x =>
                {
                    if (remaining <= 0)
                    {
                        return;
                    }
                    remaining--;
                    o.OnNext(x);
                    if (remaining == 0)
                    {
                        o.OnCompleted();
                    }
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Lift<T, T>(source, o => Observer.Create<T>(x =>
            {
                bool pass;
                try
                {
                    pass = predicate(x);
                }
                catch (Exception ex)
                {
                    o.OnError(ex);
                    return;
                }
                if (pass)
                {
                    o.OnNext(x);
                }
                else
                {
                    o.OnCompleted();
                }
            }, o.OnError, o.OnCompleted));
        }

        /// <summary>
        /// Passes values until the other stream emits, then completes.
        /// </summary>
        public static IObservable<T> TakeUntil<T, TOther>(this IObservable<T> source, IObservable<TOther> other)
        {
            return Create<T>(o =>
            {
                var gate = new object();
                var otherSubscription = other.Subscribe(_ =>
                {
                    lock (gate)
                    {
                        o.OnCompleted();
                    }
                }, ex =>
                {
                    lock (gate)
                    {
                        o.OnError(ex);
                    }
                }, Stubs.Nop);
                var sourceSubscription = source.Subscribe(x =>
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
                    lock (gate)
                    {
                        o.OnCompleted();
                    }
                });
                return new CompositeDisposable(otherSubscription, sourceSubscription);
            });
        }

        public static IObservable<T> Skip<T>(this IObservable<T> source, int count)
        {
            // A negative count is not checked in this stub, and it passes every value; UniRx
            // throws ArgumentOutOfRangeException for a negative count.
            return Create<T>(o =>
            {
                var remaining = count;
                return source.Subscribe(x =>
                {
                    if (remaining > 0)
                    {
                        remaining--;
                        return;
                    }
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                var comparer = EqualityComparer<T>.Default;
                var hasValue = false;
                var last = default(T);
                return source.Subscribe(x =>
                {
                    if (hasValue && comparer.Equals(last, x))
                    {
                        return;
                    }
                    hasValue = true;
                    last = x;
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<TAccumulate> Scan<T, TAccumulate>(this IObservable<T> source, TAccumulate seed, Func<TAccumulate, T, TAccumulate> accumulator)
        {
            return Create<TAccumulate>(o =>
            {
                var acc = seed;
                return source.Subscribe(x =>
                {
                    try
                    {
                        acc = accumulator(acc, x);
                    }
                    catch (Exception ex)
                    {
                        o.OnError(ex);
                        return;
                    }
                    o.OnNext(acc);
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<IList<T>> ToList<T>(this IObservable<T> source)
        {
            return Create<IList<T>>(o =>
            {
                var list = new List<T>();
                return source.Subscribe(list.Add, o.OnError, () =>
                {
                    o.OnNext(list);
                    o.OnCompleted();
                });
            });
        }

        public static IObservable<T[]> ToArray<T>(this IObservable<T> source)
        {
            return source.ToList().Select(list => ((List<T>)list).ToArray());
        }

        public static IObservable<T> AsObservable<T>(this IObservable<T> source)
        {
            return Create<T>(source.Subscribe);
        }

        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source)
        {
            return source.Select(_ => Unit.Default);
        }

        /// <summary>
        /// Ignores the values and emits one Unit when the source completes.
        /// </summary>
        public static IObservable<Unit> AsSingleUnitObservable<T>(this IObservable<T> source)
        {
            return Lift<T, Unit>(source, o => Observer.Create<T>(Stubs.Ignore, o.OnError, () =>
            {
                o.OnNext(Unit.Default);
                o.OnCompleted();
            }));
        }

        /// <summary>
        /// On an error of type TException, goes on with the stream the handler returns; other
        /// errors pass through.
        /// </summary>
        public static IObservable<T> Catch<T, TException>(this IObservable<T> source, Func<TException, IObservable<T>> errorHandler)
            where TException : Exception
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                var first = new SingleAssignmentDisposable();
                serial.Disposable = first;
                first.Disposable = source.Subscribe(o.OnNext, ex =>
                {
                    var handled = ex as TException;
                    if (handled == null)
                    {
                        o.OnError(ex);
                        return;
                    }
                    IObservable<T> next;
                    try
                    {
                        next = errorHandler(handled);
                    }
                    catch (Exception inner)
                    {
                        o.OnError(inner);
                        return;
                    }
                    serial.Disposable = next.Subscribe(o);
                }, o.OnCompleted);
                return serial;
            });
        }

        public static IObservable<T> CatchIgnore<T>(this IObservable<T> source)
        {
            return source.Catch<T, Exception>(_ => Empty<T>());
        }

        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction)
            where TException : Exception
        {
            return source.Catch<T, TException>(ex =>
            {
                errorAction(ex);
                return Empty<T>();
            });
        }

        /// <summary>
        /// Subscribes again after an error, up to retryCount subscriptions in all; the last
        /// error passes on.
        /// </summary>
        public static IObservable<T> Retry<T>(this IObservable<T> source, int retryCount)
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                var attempts = 0;
                Action subscribe = null;
                subscribe = () =>
                {
                    attempts++;
                    // Set before subscribing, so a retry started by a synchronous error is kept.
                    var attempt = new SingleAssignmentDisposable();
                    serial.Disposable = attempt;
                    attempt.Disposable = source.Subscribe(o.OnNext, ex =>
                    {
                        if (attempts < retryCount && !serial.IsDisposed)
                        {
                            subscribe();
                        }
                        else
                        {
                            o.OnError(ex);
                        }
                    }, o.OnCompleted);
                };
                subscribe();
                return serial;
            });
        }

        /// <summary>
        /// On an error of type TException, calls onError and subscribes again; other errors pass
        /// through.
        /// </summary>
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError)
            where TException : Exception
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                Action subscribe = null;
                subscribe = () =>
                {
                    var attempt = new SingleAssignmentDisposable();
                    serial.Disposable = attempt;
                    attempt.Disposable = source.Subscribe(o.OnNext, ex =>
                    {
                        var handled = ex as TException;
                        if (handled == null || serial.IsDisposed)
                        {
                            o.OnError(ex);
                            return;
                        }
                        onError(handled);
                        subscribe();
                    }, o.OnCompleted);
                };
                subscribe();
                return serial;
            });
        }

        public static IObservable<T> Finally<T>(this IObservable<T> source, Action finallyAction)
        {
            return Create<T>(o =>
            {
                var called = 0;
                Action runOnce = () =>
                {
                    if (System.Threading.Interlocked.Exchange(ref called, 1) == 0)
                    {
                        finallyAction();
                    }
                };
                IDisposable subscription;
                try
                {
                    subscription = source.Subscribe(o.OnNext, ex =>
                    {
                        try
                        {
                            o.OnError(ex);
                        }
                        finally
                        {
                            runOnce();
                        }
                    }, () =>
                    {
                        try
                        {
                            o.OnCompleted();
                        }
                        finally
                        {
                            runOnce();
                        }
                    });
                }
                catch
                {
                    runOnce();
                    throw;
                }
                return Disposable.Create(() =>
                {
                    try
                    {
                        subscription.Dispose();
                    }
                    finally
                    {
                        runOnce();
                    }
                });
            });
        }

        public static IObservable<T> StartWith<T>(this IObservable<T> source, T value)
        {
            return Return(value).Concat(source);
        }

        public static IObservable<T> StartWith<T>(this IObservable<T> source, Func<T> valueFactory)
        {
            return Defer(() => Return(valueFactory())).Concat(source);
        }

        public static IObservable<Pair<T>> Pairwise<T>(this IObservable<T> source)
        {
            return Create<Pair<T>>(o =>
            {
                var hasPrevious = false;
                var previous = default(T);
                return source.Subscribe(x =>
                {
                    if (hasPrevious)
                    {
                        o.OnNext(new Pair<T>(previous, x));
                    }
                    hasPrevious = true;
                    previous = x;
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<IList<T>> Buffer<T>(this IObservable<T> source, int count, int skip)
        {
            // This stub does not check count or skip before subscribing. A skip of zero throws
            // DivideByZeroException when the first value arrives, and a count of zero or less
            // never fills a buffer until completion. UniRx throws ArgumentOutOfRangeException when
            // count or skip is zero or less.
            return Create<IList<T>>(o =>
            {
                var buffers = new List<List<T>>();
                var index = 0;
                return source.Subscribe(x =>
                {
                    if (index % skip == 0)
                    {
                        buffers.Add(new List<T>(count));
                    }
                    index++;
                    foreach (var buffer in buffers)
                    {
                        buffer.Add(x);
                    }
                    if (buffers.Count > 0 && buffers[0].Count == count)
                    {
                        var full = buffers[0];
                        buffers.RemoveAt(0);
                        o.OnNext(full);
                    }
                }, o.OnError, () =>
                {
                    foreach (var buffer in buffers)
                    {
                        o.OnNext(buffer);
                    }
                    o.OnCompleted();
                });
            });
        }

        public static IObservable<T> Repeat<T>(this IObservable<T> source)
        {
            return RepeatCore(source, false, null);
        }

        /// <summary>
        /// Repeat that stops (completes) when a round completes without any value, so a source
        /// that ends at once cannot spin forever.
        /// </summary>
        public static IObservable<T> RepeatSafe<T>(this IObservable<T> source)
        {
            return RepeatCore(source, true, null);
        }

        private static IObservable<T> RepeatCore<T>(IObservable<T> source, bool isSafe, Func<bool> isStopped)
        {
            return Create<T>(o =>
            {
                var serial = new SerialDisposable();
                var isRunning = false;
                var again = false;
                var hadValue = false;
                Action subscribe = null;
                subscribe = () =>
                {
                    // Loops instead of recursing when the source completes synchronously.
                    if (isRunning)
                    {
                        again = true;
                        return;
                    }
                    isRunning = true;
                    do
                    {
                        again = false;
                        hadValue = false;
                        var round = new SingleAssignmentDisposable();
                        serial.Disposable = round;
                        round.Disposable = source.Subscribe(x =>
                        {
                            hadValue = true;
                            o.OnNext(x);
                        }, o.OnError, () =>
                        {
                            if (serial.IsDisposed)
                            {
                                return;
                            }
                            if ((isSafe && !hadValue) || (isStopped != null && isStopped()))
                            {
                                o.OnCompleted();
                                return;
                            }
                            subscribe();
                        });
                    }
                    while (again && !serial.IsDisposed);
                    isRunning = false;
                };
                subscribe();
                return serial;
            });
        }

        /// <summary>
        /// When the source completes, goes on with the stream made from its last value; a source
        /// with no value just completes.
        /// </summary>
        public static IObservable<TResult> ContinueWith<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return Create<TResult>(o =>
            {
                var serial = new SerialDisposable();
                var hasValue = false;
                var last = default(T);
                var first = new SingleAssignmentDisposable();
                serial.Disposable = first;
                first.Disposable = source.Subscribe(x =>
                {
                    hasValue = true;
                    last = x;
                }, o.OnError, () =>
                {
                    if (!hasValue)
                    {
                        o.OnCompleted();
                        return;
                    }
                    IObservable<TResult> next;
                    try
                    {
                        next = selector(last);
                    }
                    catch (Exception ex)
                    {
                        o.OnError(ex);
                        return;
                    }
                    serial.Disposable = next.Subscribe(o);
                });
                return serial;
            });
        }

        public static IObservable<TResult> ContinueWith<T, TResult>(this IObservable<T> source, IObservable<TResult> other)
        {
            return source.ContinueWith(_ => other);
        }

        /// <summary>
        /// Blocks the calling thread until the source completes and returns its last value.
        /// </summary>
        public static T Wait<T>(this IObservable<T> source)
        {
            var done = new System.Threading.ManualResetEvent(false);
            var hasValue = false;
            var last = default(T);
            Exception error = null;
            using (source.Subscribe(x =>
            {
                hasValue = true;
                last = x;
            }, ex =>
            {
                error = ex;
                done.Set();
            }, () => done.Set()))
            {
                done.WaitOne();
            }
            done.Close();
            if (error != null)
            {
                throw error;
            }
            if (!hasValue)
            {
                throw new InvalidOperationException("No Elements.");
            }
            return last;
        }
    }
}
