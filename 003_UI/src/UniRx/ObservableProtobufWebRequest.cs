using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Exceptions;
using UnityEngine.Networking;

namespace UniRx.ProtobufWebRequest
{
    /// <summary>
    /// Runs a UnityWebRequest as a stream: it is sent on subscribe and emits the finished request
    /// once. A transport error or a 4xx/5xx status ends the stream with
    /// UnityWebRequestErrorException; disposing the subscription aborts the request.
    /// </summary>
    public static class ObservableProtobufWebRequest
    {
        public static IObservable<UnityWebRequest> ToRequestObservable(this UnityWebRequest request, IProgress<float> progress = null)
        {
            return Observable.FromCoroutine<UnityWebRequest>((observer, cancel) => Fetch(request, observer, progress, cancel));
        }

        /// <summary>
        /// GETs the url with the given headers and emits the response body as text.
        /// </summary>
        public static IObservable<string> Get(string url, IDictionary<string, string> headers, IProgress<float> progress)
        {
            return Observable.Defer(() =>
            {
                var request = UnityWebRequest.Get(url);
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        request.SetRequestHeader(header.Key, header.Value);
                    }
                }
                return request.ToRequestObservable(progress).Select(x => x.downloadHandler.text);
            });
        }

        private static IEnumerator Fetch(UnityWebRequest request, IObserver<UnityWebRequest> observer, IProgress<float> progress, CancellationToken cancel)
        {
            var operation = request.SendWebRequest();
            while (!operation.isDone)
            {
                if (cancel.IsCancellationRequested)
                {
                    request.Abort();
                    yield break;
                }
                if (progress != null)
                {
                    progress.Report(operation.progress);
                }
                yield return null;
            }
            if (cancel.IsCancellationRequested)
            {
                yield break;
            }
            if (progress != null)
            {
                progress.Report(1f);
            }

            // A transport error (status 0) or any 4xx/5xx fails the request.
            if (!string.IsNullOrEmpty(request.error) || request.responseCode >= 400)
            {
                observer.OnError(new UnityWebRequestErrorException(request));
                yield break;
            }
            observer.OnNext(request);
            observer.OnCompleted();
        }
    }
}
