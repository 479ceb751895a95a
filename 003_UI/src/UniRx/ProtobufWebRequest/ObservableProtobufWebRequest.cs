using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Exceptions;
using UnityEngine.Networking;

namespace UniRx.ProtobufWebRequest
{
    /// <summary>
    /// Turns UnityWebRequests into observables: the request is sent on subscription, and a
    /// transport error or a 4xx/5xx status ends the stream with UnityWebRequestErrorException.
    /// </summary>
    public static class ObservableProtobufWebRequest
    {
        /// <summary>
        /// GET of url with the given headers; gives the response body as text.
        /// </summary>
        public static IObservable<string> Get(string url, Dictionary<string, string> requestHeaders, IProgress<float> progress)
        {
            var request = UnityWebRequest.Get(url);
            if (requestHeaders != null)
            {
                foreach (var header in requestHeaders)
                {
                    request.SetRequestHeader(header.Key, header.Value);
                }
            }
            return request.ToRequestObservable(progress).Select(x => x.downloadHandler.text);
        }

        /// <summary>
        /// Sends the request and gives it back, finished, once.
        /// </summary>
        public static IObservable<UnityWebRequest> ToRequestObservable(this UnityWebRequest request, IProgress<float> progress = null)
        {
            return Observable.FromCoroutine<UnityWebRequest>((observer, cancel) => Send(request, observer, progress, cancel));
        }

        private static IEnumerator Send(UnityWebRequest request, IObserver<UnityWebRequest> observer, IProgress<float> progress, CancellationToken cancel)
        {
            var operation = request.SendWebRequest();
            while (!operation.isDone && !cancel.IsCancellationRequested)
            {
                if (progress != null) progress.Report(operation.progress);
                yield return null;
            }
            if (cancel.IsCancellationRequested)
            {
                request.Abort();
                yield break;
            }
            if (progress != null) progress.Report(1f);

            // A transport error or an error status is the caller's error; anything else is the answer.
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
