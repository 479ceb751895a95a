// Stand-in for UniRx: AsyncOperation.AsObservable, which emits the operation once it is done.
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public static class AsyncOperationExtensions
    {
        public static IObservable<AsyncOperation> AsObservable(this AsyncOperation asyncOperation)
        {
            return Observable.FromCoroutine<AsyncOperation>((observer, cancel) => WaitDone(asyncOperation, observer, cancel));
        }

        private static IEnumerator WaitDone(AsyncOperation asyncOperation, IObserver<AsyncOperation> observer, CancellationToken cancel)
        {
            // Checked once a frame, as the frame loop finishes the operation.
            while (!asyncOperation.isDone)
            {
                if (cancel.IsCancellationRequested)
                {
                    yield break;
                }
                yield return null;
            }
            if (cancel.IsCancellationRequested)
            {
                yield break;
            }
            observer.OnNext(asyncOperation);
            observer.OnCompleted();
        }
    }
}
