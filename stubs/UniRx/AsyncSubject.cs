// Stand-in for UniRx: AsyncSubject, which emits only its last value, when it completes, to
// current and later observers.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class AsyncSubject<T> : ISubject<T>, IDisposable
    {
        private readonly object _gate = new object();
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();
        private T _lastValue;
        private bool _hasValue;
        private bool _isStopped;
        private Exception _error;

        public void OnNext(T value)
        {
            lock (_gate)
            {
                if (!_isStopped)
                {
                    _hasValue = true;
                    _lastValue = value;
                }
            }
        }

        public void OnError(Exception error)
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                if (_isStopped)
                {
                    return;
                }
                _isStopped = true;
                _error = error;
                observers = _observers.ToArray();
                _observers.Clear();
            }
            foreach (var observer in observers)
            {
                observer.OnError(error);
            }
        }

        public void OnCompleted()
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                if (_isStopped)
                {
                    return;
                }
                _isStopped = true;
                observers = _observers.ToArray();
                _observers.Clear();
            }
            foreach (var observer in observers)
            {
                Replay(observer);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (_gate)
            {
                if (!_isStopped)
                {
                    _observers.Add(observer);
                    return Disposable.Create(() =>
                    {
                        lock (_gate)
                        {
                            _observers.Remove(observer);
                        }
                    });
                }
            }
            Replay(observer);
            return Disposable.Empty;
        }

        /// <summary>
        /// Dispose here only drops the current observers, and OnNext, OnCompleted and Subscribe
        /// keep working afterwards, whereas UniRx's AsyncSubject throws ObjectDisposedException
        /// from them once it is disposed.
        /// </summary>
        public void Dispose()
        {
            lock (_gate)
            {
                _observers.Clear();
            }
        }

        private void Replay(IObserver<T> observer)
        {
            if (_error != null)
            {
                observer.OnError(_error);
                return;
            }
            if (_hasValue)
            {
                observer.OnNext(_lastValue);
            }
            observer.OnCompleted();
        }
    }
}
