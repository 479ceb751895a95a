// Stand-in for UniRx: the observable, observer and progress interfaces of .NET 4 that Unity's
// .NET 3.5 lacks, and UniRx's subject, cancelable and connectable interfaces.
using System;

namespace UniRx
{
    public interface IObservable<out T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public interface IObserver<in T>
    {
        void OnCompleted();
        void OnError(Exception error);
        void OnNext(T value);
    }

    public interface ISubject<TSource, TResult> : IObserver<TSource>, IObservable<TResult>
    {
    }

    public interface ISubject<T> : ISubject<T, T>
    {
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    public interface IProgress<in T>
    {
        void Report(T value);
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }
}
