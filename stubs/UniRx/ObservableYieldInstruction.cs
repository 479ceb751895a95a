// Stand-in for UniRx: ObservableYieldInstruction, a stream awaited by a coroutine (yield return
// stream.ToYieldInstruction()).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// Subscribes at once and keeps the coroutine waiting until the stream ends; holds the last
    /// value or the error. With throwOnError the error is thrown into the coroutine.
    /// </summary>
    public class ObservableYieldInstruction<T> : IEnumerator<T>
    {
        private readonly IDisposable _subscription;
        private readonly bool _throwOnError;
        private readonly CancellationToken _cancel;
        /// <summary>
        /// UniRx exposes completion through public IsDone and IsCanceled properties; this stub
        /// keeps the flag private, so callers see the end only when MoveNext returns false.
        /// </summary>
        private volatile bool _isDone;
        private bool _hasResult;
        private T _result;
        private Exception _error;

        public ObservableYieldInstruction(IObservable<T> source, bool throwOnError, CancellationToken cancel)
        {
            _throwOnError = throwOnError;
            _cancel = cancel;
            _subscription = source.Subscribe(x =>
            {
                _hasResult = true;
                _result = x;
            }, ex =>
            {
                _error = ex;
                _isDone = true;
            }, () => _isDone = true);
        }

        public bool HasError
        {
            get { return _error != null; }
        }

        public bool HasResult
        {
            get { return _hasResult; }
        }

        public T Result
        {
            get { return _result; }
        }

        public Exception Error
        {
            get { return _error; }
        }

        T IEnumerator<T>.Current
        {
            get { return _result; }
        }

        object IEnumerator.Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            if (!_isDone)
            {
                if (_cancel.IsCancellationRequested)
                {
                    _subscription.Dispose();
                    return false;
                }
                return true;
            }
            if (_error != null && _throwOnError)
            {
                throw _error;
            }
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
