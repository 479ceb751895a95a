// Stand-in for UniRx: the factories of Observable (Create, Return, Empty, Never, Throw, Defer,
// Start, Range, ToObservable).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            if (subscribe == null)
            {
                throw new ArgumentNullException("subscribe");
            }
            return new AnonymousObservable<T>(subscribe);
        }

        public static IObservable<T> Return<T>(T value)
        {
            return Create<T>(observer =>
            {
                observer.OnNext(value);
                observer.OnCompleted();
                return Disposable.Empty;
            });
        }

        public static IObservable<Unit> ReturnUnit()
        {
            return Return(Unit.Default);
        }

        public static IObservable<T> Empty<T>()
        {
            return Create<T>(observer =>
            {
                observer.OnCompleted();
                return Disposable.Empty;
            });
        }

        public static IObservable<T> Never<T>()
        {
            return Create<T>(observer => Disposable.Empty);
        }

        public static IObservable<T> Throw<T>(Exception error)
        {
            return Create<T>(observer =>
            {
                observer.OnError(error);
                return Disposable.Empty;
            });
        }

        public static IObservable<T> Defer<T>(Func<IObservable<T>> observableFactory)
        {
            return Create<T>(observer =>
            {
                IObservable<T> source;
                try
                {
                    source = observableFactory();
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                    return Disposable.Empty;
                }
                return (source ?? Empty<T>()).Subscribe(observer);
            });
        }

        /// <summary>
        /// Runs the action once on the scheduler and emits a Unit when it returns.
        /// </summary>
        public static IObservable<Unit> Start(Action action, IScheduler scheduler)
        {
            return Create<Unit>(observer => scheduler.Schedule(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                    return;
                }
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            }));
        }

        public static IObservable<int> Range(int start, int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            return Create<int>(observer =>
            {
                var cancel = new BooleanDisposable();
                for (var i = 0; i < count && !cancel.IsDisposed; i++)
                {
                    observer.OnNext(start + i);
                }
                observer.OnCompleted();
                return cancel;
            });
        }

        public static IObservable<T> ToObservable<T>(this IEnumerable<T> source)
        {
            return Create<T>(observer =>
            {
                var cancel = new BooleanDisposable();
                using (var e = source.GetEnumerator())
                {
                    while (!cancel.IsDisposed)
                    {
                        // Only the enumeration's own exceptions become OnError; a throwing
                        // subscriber's exception goes back up to it.
                        bool hasNext;
                        try
                        {
                            hasNext = e.MoveNext();
                        }
                        catch (Exception ex)
                        {
                            observer.OnError(ex);
                            return cancel;
                        }
                        if (!hasNext)
                        {
                            break;
                        }
                        observer.OnNext(e.Current);
                    }
                }
                observer.OnCompleted();
                return cancel;
            });
        }
    }
}
