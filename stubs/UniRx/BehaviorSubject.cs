// Stand-in for UniRx: BehaviorSubject, a Subject that holds its latest value and gives it to
// each new observer first.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class BehaviorSubject<T> : ISubject<T>, IDisposable
    {
        private readonly object _gate = new object();
        private readonly List<IObserver<T>> _observers = new List<IObserver<T>>();
        private T _value;
        private bool _isStopped;
        private bool _isDisposed;
        private Exception _error;

        public BehaviorSubject(T defaultValue)
        {
            _value = defaultValue;
        }

        public T Value
        {
            get
            {
                lock (_gate)
                {
                    ThrowIfDisposed();
                    if (_error != null)
                    {
                        throw _error;
                    }
                    return _value;
                }
            }
        }

        public void OnNext(T value)
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                ThrowIfDisposed();
                if (_isStopped)
                {
                    return;
                }
                _value = value;
                observers = _observers.ToArray();
            }
            foreach (var observer in observers)
            {
                observer.OnNext(value);
            }
        }

        /// <summary>
        /// A null error is not rejected in this stub. It stops the subject but records no error, so
        /// later subscribers get OnCompleted and Value returns the last value. UniRx instead throws
        /// ArgumentNullException for a null error.
        /// </summary>
        public void OnError(Exception error)
        {
            IObserver<T>[] observers;
            lock (_gate)
            {
                ThrowIfDisposed();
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
                ThrowIfDisposed();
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
                observer.OnCompleted();
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            T value;
            Exception error;
            bool isStopped;
            lock (_gate)
            {
                ThrowIfDisposed();
                isStopped = _isStopped;
                value = _value;
                error = _error;
                if (!isStopped)
                {
                    _observers.Add(observer);
                }
            }
            if (!isStopped)
            {
                observer.OnNext(value);
                return Disposable.Create(() =>
                {
                    lock (_gate)
                    {
                        _observers.Remove(observer);
                    }
                });
            }
            if (error != null)
            {
                observer.OnError(error);
            }
            else
            {
                observer.OnCompleted();
            }
            return Disposable.Empty;
        }

        public void Dispose()
        {
            lock (_gate)
            {
                _isDisposed = true;
                _observers.Clear();
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("BehaviorSubject");
            }
        }
    }
}
