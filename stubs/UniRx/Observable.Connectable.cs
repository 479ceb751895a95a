// Stand-in for UniRx: Publish, PublishLast, RefCount and Share, which let several observers
// share one subscription of the source.
using System;

namespace UniRx
{
    public static partial class Observable
    {
        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source)
        {
            return new ConnectableObservable<T>(source, new Subject<T>());
        }

        public static IConnectableObservable<T> PublishLast<T>(this IObservable<T> source)
        {
            return new ConnectableObservable<T>(source, new AsyncSubject<T>());
        }

        /// <summary>
        /// Connects when the first observer subscribes and disconnects when the last leaves.
        /// </summary>
        public static IObservable<T> RefCount<T>(this IConnectableObservable<T> source)
        {
            var gate = new object();
            var count = 0;
            IDisposable connection = null;
            return Create<T>(o =>
            {
                var subscription = source.Subscribe(o);
                lock (gate)
                {
                    count++;
                    if (count == 1)
                    {
                        connection = source.Connect();
                    }
                }
                return Disposable.Create(() =>
                {
                    subscription.Dispose();
                    lock (gate)
                    {
                        count--;
                        if (count == 0 && connection != null)
                        {
                            connection.Dispose();
                            connection = null;
                        }
                    }
                });
            });
        }

        public static IObservable<T> Share<T>(this IObservable<T> source)
        {
            return source.Publish().RefCount();
        }

        private sealed class ConnectableObservable<T> : IConnectableObservable<T>
        {
            private readonly object _gate = new object();
            private readonly IObservable<T> _source;
            private readonly ISubject<T> _subject;
            private IDisposable _connection;

            public ConnectableObservable(IObservable<T> source, ISubject<T> subject)
            {
                _source = source;
                _subject = subject;
            }

            public IDisposable Connect()
            {
                lock (_gate)
                {
                    if (_connection == null)
                    {
                        var subscription = _source.Subscribe(_subject);
                        _connection = Disposable.Create(() =>
                        {
                            lock (_gate)
                            {
                                subscription.Dispose();
                                _connection = null;
                            }
                        });
                    }
                    return _connection;
                }
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                return _subject.Subscribe(observer);
            }
        }
    }
}
