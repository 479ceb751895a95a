// Stand-in for UniRx: the Unity side of Observable: coroutines as streams and streams as
// coroutines, frame operators, ObserveOnMainThread, and the operators tied to a GameObject's life.
using System;
using System.Collections;
using UniRx.Triggers;
using UnityEngine;

namespace UniRx
{
    // The scripts name only Update; every frame operator here counts Update frames.
    public enum FrameCountType
    {
        /// <summary>
        /// UniRx also defines FixedUpdate and EndOfFrame, which this stub lacks, so each
        /// frameCountType argument below has no effect on timing.
        /// </summary>
        Update
    }

    public static partial class Observable
    {
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return FromCoroutine<Unit>((observer, cancel) => WrapEnumerator(coroutine(), observer, cancel, publishEveryYield));
        }

        public static IObservable<Unit> FromCoroutine(Func<CancellationToken, IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return FromCoroutine<Unit>((observer, cancel) => WrapEnumerator(coroutine(cancel), observer, cancel, publishEveryYield));
        }

        /// <summary>
        /// Runs the coroutine when subscribed and emits a Unit when it ends.
        /// </summary>
        public static IObservable<Unit> ToObservable(this IEnumerator coroutine, bool publishEveryYield = false)
        {
            return FromCoroutine<Unit>((observer, cancel) => WrapEnumerator(coroutine, observer, cancel, publishEveryYield));
        }

        /// <summary>
        /// Runs the coroutine the selector makes from each value; emits a Unit as each one ends.
        /// </summary>
        public static IObservable<Unit> SelectMany<T>(this IObservable<T> source, Func<T, IEnumerator> selector)
        {
            return source.SelectMany(x => FromCoroutine(() => selector(x)));
        }

        public static ObservableYieldInstruction<Unit> ToYieldInstruction(this IEnumerator coroutine)
        {
            return coroutine.ToObservable().ToYieldInstruction();
        }

        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            return FromCoroutine<T>((observer, cancel) => coroutine(observer));
        }

        /// <summary>
        /// Runs the coroutine on MainThreadDispatcher for each subscription; disposing the
        /// subscription cancels the token and stops the coroutine.
        /// </summary>
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine)
        {
            return Create<T>(observer =>
            {
                var cancel = new BooleanDisposable();
                var token = new CancellationToken(cancel);
                var routine = MainThreadDispatcher.StartRoutine(GuardEnumerator(coroutine(observer, token), observer, token));
                return Disposable.Create(() =>
                {
                    cancel.Dispose();
                    routine.Dispose();
                });
            });
        }

        /// <summary>
        /// Emits each value the coroutine yields; a null waits a frame (unless nullAsNextUpdate is
        /// false), and a yield instruction is waited on.
        /// </summary>
        public static IObservable<T> FromCoroutineValue<T>(Func<IEnumerator> coroutine, bool nullAsNextUpdate = true)
        {
            return FromCoroutine<T>((observer, cancel) => WrapEnumeratorYieldValue(coroutine(), observer, cancel, nullAsNextUpdate));
        }

        private static IEnumerator WrapEnumerator(IEnumerator enumerator, IObserver<Unit> observer, CancellationToken cancel, bool publishEveryYield)
        {
            while (true)
            {
                if (cancel.IsCancellationRequested)
                {
                    DisposeEnumerator(enumerator);
                    yield break;
                }
                bool hasNext;
                try
                {
                    hasNext = enumerator.MoveNext();
                }
                catch (Exception ex)
                {
                    DisposeEnumerator(enumerator);
                    observer.OnError(ex);
                    yield break;
                }
                if (!hasNext)
                {
                    break;
                }
                if (publishEveryYield)
                {
                    observer.OnNext(Unit.Default);
                }
                yield return enumerator.Current;
            }
            DisposeEnumerator(enumerator);
            if (!publishEveryYield)
            {
                observer.OnNext(Unit.Default);
            }
            observer.OnCompleted();
        }

        private static IEnumerator WrapEnumeratorYieldValue<T>(IEnumerator enumerator, IObserver<T> observer, CancellationToken cancel, bool nullAsNextUpdate)
        {
            while (true)
            {
                if (cancel.IsCancellationRequested)
                {
                    DisposeEnumerator(enumerator);
                    yield break;
                }
                bool hasNext;
                try
                {
                    hasNext = enumerator.MoveNext();
                }
                catch (Exception ex)
                {
                    DisposeEnumerator(enumerator);
                    observer.OnError(ex);
                    yield break;
                }
                if (!hasNext)
                {
                    break;
                }
                var current = enumerator.Current;
                if (current is T)
                {
                    observer.OnNext((T)current);
                }
                else if (current == null && !nullAsNextUpdate)
                {
                    observer.OnNext(default(T));
                }
                else
                {
                    yield return current;
                }
            }
            DisposeEnumerator(enumerator);
            observer.OnCompleted();
        }

        // A coroutine that writes to the observer itself: its exception becomes OnError.
        private static IEnumerator GuardEnumerator<T>(IEnumerator enumerator, IObserver<T> observer, CancellationToken cancel)
        {
            while (!cancel.IsCancellationRequested)
            {
                bool hasNext;
                try
                {
                    hasNext = enumerator.MoveNext();
                }
                catch (Exception ex)
                {
                    DisposeEnumerator(enumerator);
                    observer.OnError(ex);
                    yield break;
                }
                if (!hasNext)
                {
                    yield break;
                }
                yield return enumerator.Current;
            }
            DisposeEnumerator(enumerator);
        }

        private static void DisposeEnumerator(IEnumerator enumerator)
        {
            var disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// Emits 0, 1, 2, ... once a frame, from the next frame on.
        /// </summary>
        public static IObservable<long> EveryUpdate()
        {
            return Create<long>(o =>
            {
                var cancel = new BooleanDisposable();
                var count = 0L;
                MainThreadDispatcher.AddFrameWork(() =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    o.OnNext(count++);
                    return !cancel.IsDisposed;
                });
                return cancel;
            });
        }

        public static IObservable<Unit> NextFrame(FrameCountType frameCountType = FrameCountType.Update)
        {
            return TimerFrame(1, frameCountType).Select(_ => Unit.Default);
        }

        /// <summary>
        /// Emits 0 and completes after the given number of frames (at least one).
        /// </summary>
        public static IObservable<long> TimerFrame(int dueTimeFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Create<long>(o =>
            {
                var cancel = new BooleanDisposable();
                var remaining = Math.Max(1, dueTimeFrameCount);
                MainThreadDispatcher.AddFrameWork(() =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    if (--remaining > 0)
                    {
                        return true;
                    }
                    o.OnNext(0L);
                    o.OnCompleted();
                    return false;
                });
                return cancel;
            });
        }

        /// <summary>
        /// Emits a value, then drops the values that come within the given number of frames.
        /// </summary>
        public static IObservable<T> ThrottleFirstFrame<T>(this IObservable<T> source, int frameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Create<T>(o =>
            {
                var isOpen = true;
                var timer = new SerialDisposable();
                var subscription = source.Subscribe(x =>
                {
                    if (!isOpen)
                    {
                        return;
                    }
                    isOpen = false;
                    o.OnNext(x);
                    timer.Disposable = TimerFrame(frameCount, frameCountType).Subscribe(_ => isOpen = true);
                }, o.OnError, o.OnCompleted);
                return new CompositeDisposable(subscription, timer);
            });
        }

        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return ObserveOn(source, Scheduler.MainThread);
        }

        public static ObservableYieldInstruction<T> ToYieldInstruction<T>(this IObservable<T> source)
        {
            return new ObservableYieldInstruction<T>(source, true, CancellationToken.None);
        }

        public static ObservableYieldInstruction<T> ToYieldInstruction<T>(this IObservable<T> source, bool throwOnError)
        {
            return new ObservableYieldInstruction<T>(source, throwOnError, CancellationToken.None);
        }

        public static ObservableYieldInstruction<T> ToYieldInstruction<T>(this IObservable<T> source, CancellationToken cancel)
        {
            return new ObservableYieldInstruction<T>(source, true, cancel);
        }

        public static IEnumerator StartAsCoroutine<T>(this IObservable<T> source, CancellationToken cancel = default(CancellationToken))
        {
            return source.StartAsCoroutine(Stubs.Ignore, Stubs.Throw, cancel);
        }

        public static IEnumerator StartAsCoroutine<T>(this IObservable<T> source, Action<T> onResult, CancellationToken cancel = default(CancellationToken))
        {
            return source.StartAsCoroutine(onResult, Stubs.Throw, cancel);
        }

        public static IEnumerator StartAsCoroutine<T>(this IObservable<T> source, Action<Exception> onError, CancellationToken cancel = default(CancellationToken))
        {
            return source.StartAsCoroutine(Stubs.Ignore, onError, cancel);
        }

        /// <summary>
        /// Subscribes at once (a caller may want only the callbacks and never step it) and gives a
        /// coroutine that ends when the source ends. The last value goes to onResult, or the error
        /// to onError (thrown when there is none); nothing after a cancel.
        /// </summary>
        public static IEnumerator StartAsCoroutine<T>(this IObservable<T> source, Action<T> onResult, Action<Exception> onError, CancellationToken cancel = default(CancellationToken))
        {
            var done = false;
            var hasResult = false;
            var result = default(T);
            var subscription = source.Subscribe(
                x =>
                {
                    hasResult = true;
                    result = x;
                },
                ex =>
                {
                    done = true;
                    if (!cancel.IsCancellationRequested)
                    {
                        onError(ex);
                    }
                },
                () =>
                {
                    done = true;
                    if (!cancel.IsCancellationRequested && hasResult)
                    {
                        onResult(result);
                    }
                });
            return WaitUntilEnded(() => done || cancel.IsCancellationRequested, subscription);
        }

        private static IEnumerator WaitUntilEnded(Func<bool> ended, IDisposable subscription)
        {
            try
            {
                while (!ended())
                {
                    yield return null;
                }
            }
            finally
            {
                subscription.Dispose();
            }
        }

        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target)
        {
            return source.TakeUntil(target.OnDestroyAsObservable());
        }

        /// <summary>
        /// Repeats the source until the GameObject is destroyed.
        /// </summary>
        public static IObservable<T> RepeatUntilDestroy<T>(this IObservable<T> source, GameObject target)
        {
            return Defer(() =>
            {
                var isDestroyed = target == null;
                var destroyed = target.OnDestroyAsObservable().Do(_ => isDestroyed = true);
                return RepeatCore(source.TakeUntil(destroyed), false, () => isDestroyed).TakeUntil(destroyed);
            });
        }

        public static IObservable<T> RepeatUntilDestroy<T>(this IObservable<T> source, Component target)
        {
            return source.RepeatUntilDestroy(target != null ? target.gameObject : null);
        }

        /// <summary>
        /// Reads the property once a frame and emits it at subscribe and whenever it changes;
        /// completes when the source (a destroyed Unity object or a collected object) is gone.
        /// </summary>
        public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector, FrameCountType frameCountType = FrameCountType.Update)
            where TSource : class
        {
            // UniRx's version also takes a fastDestroyCheck flag, which this stub lacks; here a
            // destroyed Unity object is noticed only when the next frame's read finds it gone.
            var unityObject = source as UnityEngine.Object;
            var isUnityObject = source is UnityEngine.Object;
            var weak = new WeakReference(source);
            source = null;
            return Create<TProperty>(o =>
            {
                var cancel = new BooleanDisposable();
                Func<TSource> target = () =>
                {
                    if (isUnityObject)
                    {
                        return unityObject != null ? (TSource)(object)unityObject : null;
                    }
                    return (TSource)weak.Target;
                };
                var first = target();
                if (first == null)
                {
                    o.OnCompleted();
                    return cancel;
                }
                var comparer = System.Collections.Generic.EqualityComparer<TProperty>.Default;
                var last = propertySelector(first);
                first = null;
                o.OnNext(last);
                MainThreadDispatcher.AddFrameWork(() =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    var current = target();
                    if (current == null)
                    {
                        o.OnCompleted();
                        return false;
                    }
                    TProperty value;
                    try
                    {
                        value = propertySelector(current);
                    }
                    catch (Exception ex)
                    {
                        o.OnError(ex);
                        return false;
                    }
                    if (!comparer.Equals(last, value))
                    {
                        last = value;
                        o.OnNext(value);
                    }
                    return !cancel.IsDisposed;
                });
                return cancel;
            });
        }
    }
}
