// Stand-in for UniRx: the observer the operators and Subscribe build on.
using System;
using System.Threading;

namespace UniRx
{
    internal static class Observer
    {
        public static IObserver<T> Create<T>(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            return new AnonymousObserver<T>(onNext, onError, onCompleted);
        }
    }

    internal static class Stubs
    {
        public static readonly Action Nop = () => { };

        // A stream error with no onError handler is thrown to whoever pushed it.
        public static readonly Action<Exception> Throw = ex => { throw ex; };

        public static void Ignore<T>(T value)
        {
        }
    }

    /// <summary>
    /// Calls the given actions and ignores everything after the first OnError or OnCompleted.
    /// </summary>
    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;
        private readonly Action<Exception> _onError;
        private readonly Action _onCompleted;
        private int _isStopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            _onNext = onNext ?? Stubs.Ignore;
            _onError = onError ?? Stubs.Throw;
            _onCompleted = onCompleted ?? Stubs.Nop;
        }

        public void OnNext(T value)
        {
            if (_isStopped == 0)
            {
                _onNext(value);
            }
        }

        public void OnError(Exception error)
        {
            if (Interlocked.Exchange(ref _isStopped, 1) == 0)
            {
                _onError(error);
            }
        }

        public void OnCompleted()
        {
            if (Interlocked.Exchange(ref _isStopped, 1) == 0)
            {
                _onCompleted();
            }
        }
    }
}
