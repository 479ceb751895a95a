// Stand-in for UniRx: Subject, which passes each value it is given to its current observers.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class Subject<T> : ISubject<T>, IDisposable
    {
        private readonly object _gate = new object();
        private List<IObserver<T>> _observers = new List<IObserver<T>>();
        private bool _isStopped;
        private bool _isDisposed;
        private Exception _error;

        /// <summary>
        /// After Dispose this throws NullReferenceException, as _observers is null; UniRx's Subject
        /// gives false.
        /// </summary>
        public bool HasObservers
        {
            get { lock (_gate) { return _observers.Count > 0; } }
        }

        public void OnNext(T value)
        {
            foreach (var observer in Snapshot())
            {
                observer.OnNext(value);
            }
        }

        public void OnError(Exception error)
        {
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }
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
            if (observer == null)
            {
                throw new ArgumentNullException("observer");
            }
            Exception error;
            lock (_gate)
            {
                ThrowIfDisposed();
                if (!_isStopped)
                {
                    _observers.Add(observer);
                    return Disposable.Create(() =>
                    {
                        lock (_gate)
                        {
                            if (_observers != null)
                            {
                                _observers.Remove(observer);
                            }
                        }
                    });
                }
                error = _error;
            }
            // A stopped subject replays only its end.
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
                _observers = null;
            }
        }

        private IObserver<T>[] Snapshot()
        {
            lock (_gate)
            {
                ThrowIfDisposed();
                return _isStopped ? new IObserver<T>[0] : _observers.ToArray();
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("Subject");
            }
        }
    }
}
