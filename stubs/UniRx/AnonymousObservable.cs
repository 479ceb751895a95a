// Stand-in for UniRx: the one observable class that Create and every operator build on.
using System;
using System.Threading;

namespace UniRx
{
    /// <summary>
    /// Runs its subscribe function for each observer. The observer is cut off, and the
    /// subscription disposed, after the first OnError or OnCompleted.
    /// </summary>
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        private readonly Func<IObserver<T>, IDisposable> _subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            _subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null)
            {
                throw new ArgumentNullException("observer");
            }
            var sink = new AutoDetachObserver(observer);
            sink.SetResource(_subscribe(sink));
            return sink;
        }

        private sealed class AutoDetachObserver : IObserver<T>, IDisposable
        {
            private readonly IObserver<T> _observer;
            private readonly SingleAssignmentDisposable _resource = new SingleAssignmentDisposable();
            private int _isStopped;

            public AutoDetachObserver(IObserver<T> observer)
            {
                _observer = observer;
            }

            public void SetResource(IDisposable resource)
            {
                if (resource != null)
                {
                    _resource.Disposable = resource;
                }
            }

            public void OnNext(T value)
            {
                if (_isStopped == 0)
                {
                    _observer.OnNext(value);
                }
            }

            public void OnError(Exception error)
            {
                if (Interlocked.Exchange(ref _isStopped, 1) != 0)
                {
                    return;
                }
                try
                {
                    _observer.OnError(error);
                }
                finally
                {
                    _resource.Dispose();
                }
            }

            public void OnCompleted()
            {
                if (Interlocked.Exchange(ref _isStopped, 1) != 0)
                {
                    return;
                }
                try
                {
                    _observer.OnCompleted();
                }
                finally
                {
                    _resource.Dispose();
                }
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref _isStopped, 1);
                _resource.Dispose();
            }
        }
    }
}
