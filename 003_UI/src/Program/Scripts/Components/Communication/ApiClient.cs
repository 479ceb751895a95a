using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Program.Scripts.Components.Communication.RequestHeaders;
using Program.Scripts.Components.Communication.TellMeDomain;
using Program.Scripts.Exceptions;
using Program.Scripts.Extensions;
using Program.Scripts.Utils;
using ProtoBuf;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace Program.Scripts.Components.Communication
{
    /// <summary>
    /// Sends the game's API requests to DomainResolver.BaseUrl + path and turns the replies into
    /// protobuf messages (bodies in ProtobufConverter's form). Failed requests become
    /// UnityWebRequestErrorException and go through WithRetry: retried, then either handed to the
    /// caller (throughCodes) or shown in the shared error popup.
    /// </summary>
    public class ApiClient : IApiClient
    {
        private const string PROTOBUF_CONTENT_TYPE = "application/octet-stream";
        private const string JSON_CONTENT_TYPE = "application/json";
        private const string AUTHORIZATION_HEADER_NAME = "Authorization";
        private const string MODELS_QUERY_NAME = "protobuf";
        private const int TIMEOUT_SECONDS = 30;

        /// <summary>
        /// Waits before the second and third attempt; the third failure is final.
        /// </summary>
        private static readonly TimeSpan[] RETRY_DELAYS =
        {
            TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(4)
        };

        /// <summary>
        /// One span, so the first failure is final but still goes through the error handling.
        /// </summary>
        private static readonly TimeSpan[] NO_RETRY = { TimeSpan.Zero };

        private static ApiClient _instance;

        private static string _accessToken;

        /// <summary>
        /// Requests in flight. ClearPendingRequest empties it, and a request no longer in it when
        /// it finishes signals nothing.
        /// </summary>
        private static readonly List<UnityWebRequest> _pendingRequests = new List<UnityWebRequest>();

        private Func<List<IRequestHeader>> _createRequestHeaders = () => new List<IRequestHeader>();

        public static ApiClient GetInstance()
        {
            return _instance ?? (_instance = new ApiClient());
        }

        public static void SetAccessTokenToHeader(string accessToken)
        {
            _accessToken = accessToken;
        }

        public static void RemoveAccessTokenToHeader()
        {
            _accessToken = null;
        }

        /// <summary>
        /// Aborts every request in flight; their subscribers get neither a value nor an error.
        /// </summary>
        public static void ClearPendingRequest()
        {
            var requests = _pendingRequests.ToList();
            _pendingRequests.Clear();
            foreach (var request in requests)
            {
                request.Abort();
            }
        }

        /// <summary>
        /// The headers are built anew for each request, so a header such as a nonce changes every time.
        /// </summary>
        public void SetCreateRequestHeadersFunction(Func<List<IRequestHeader>> createRequestHeaders)
        {
            _createRequestHeaders = createRequestHeaders;
        }

        public IObservable<List<IExtensible>> Get(string path, HttpStatusCode[] throughCodes = null)
        {
            return Messages("GET", path, null, RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Get(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null)
        {
            // A GET has no body, so the messages ride in the query in the body's form, Base64.
            var query = MODELS_QUERY_NAME + "=" + Uri.EscapeDataString(Convert.ToBase64String(ProtobufConverter.SerializeRequestData(models)));
            var separator = path.Contains("?") ? "&" : "?";
            return Messages("GET", path + separator + query, null, RETRY_DELAYS, throughCodes);
        }

        public IObservable<string> GetJson(string path)
        {
            return Send("GET", path, null, JSON_CONTENT_TYPE, null).Select(request => request.downloadHandler.text);
        }

        public IObservable<string> GetText(string path)
        {
            return Send("GET", path, null, null, null).Select(request => request.downloadHandler.text);
        }

        /// <summary>
        /// Reads the reply as an asset bundle.
        /// </summary>
        public IObservable<UnityEngine.Object> GetAsset(string path)
        {
            return Send("GET", path, null, null, null)
                .Select(request => (UnityEngine.Object) AssetBundle.LoadFromMemory(request.downloadHandler.data));
        }

        public IObservable<List<IExtensible>> Post(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null)
        {
            return Messages("POST", path, ProtobufConverter.SerializeRequestData(models), RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Post(string path, List<IExtensible> models, bool withRetry, HttpStatusCode[] throughCodes = null)
        {
            return Messages("POST", path, ProtobufConverter.SerializeRequestData(models), withRetry ? RETRY_DELAYS : NO_RETRY, throughCodes);
        }

        public IObservable<List<IExtensible>> Post(string path, HttpStatusCode[] throughCodes = null)
        {
            return Messages("POST", path, null, RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Put(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null)
        {
            return Messages("PUT", path, ProtobufConverter.SerializeRequestData(models), RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Put(string path, HttpStatusCode[] throughCodes = null)
        {
            return Messages("PUT", path, null, RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Delete(string path, HttpStatusCode[] throughCodes = null)
        {
            return Messages("DELETE", path, null, RETRY_DELAYS, throughCodes);
        }

        public IObservable<List<IExtensible>> Delete(string path, List<IExtensible> models, HttpStatusCode[] throughCodes = null)
        {
            return Messages("DELETE", path, ProtobufConverter.SerializeRequestData(models), RETRY_DELAYS, throughCodes);
        }

        /// <summary>
        /// Deletes and ignores the reply body.
        /// </summary>
        public IObservable<Unit> Delete(string path)
        {
            return Messages("DELETE", path, null, RETRY_DELAYS, null).AsUnitObservable();
        }

        /// <summary>
        /// Posts and gives the reply's status code as T. A code in throughCodes is a result too,
        /// not an error.
        /// </summary>
        public IObservable<T> PostAndParseResultCode<T>(string path, List<IExtensible> models, HttpStatusCode[] throughCodes)
        {
            return Send("POST", path, ProtobufConverter.SerializeRequestData(models), PROTOBUF_CONTENT_TYPE, null)
                .Select(request => (HttpStatusCode) request.responseCode)
                .Catch((UnityWebRequestErrorException ex) =>
                    throughCodes != null && throughCodes.Contains(ex.StatusCode)
                        ? Observable.Return(ex.StatusCode)
                        : Observable.Throw<HttpStatusCode>(ex))
                .Select(code => typeof(T).IsEnum
                    ? (T) Enum.ToObject(typeof(T), (int) code)
                    : (T) Convert.ChangeType((int) code, typeof(T)));
        }

        /// <summary>
        /// Posts and gives the upload handler each frame while sending, and once more when done,
        /// so the caller can show the progress. A code in throughCodes ends it without an error.
        /// </summary>
        public IObservable<UploadHandler> UploadWithProgress(string path, List<IExtensible> models, HttpStatusCode[] throughCodes)
        {
            return Observable.Defer(() =>
            {
                var progress = new Subject<UploadHandler>();
                var finished = Send("POST", path, ProtobufConverter.SerializeRequestData(models), PROTOBUF_CONTENT_TYPE,
                        request => progress.OnNext(request.uploadHandler))
                    .Select(request => request.uploadHandler)
                    .Catch((UnityWebRequestErrorException ex) =>
                        throughCodes != null && throughCodes.Contains(ex.StatusCode)
                            ? Observable.Return(ex.Request.uploadHandler)
                            : Observable.Throw<UploadHandler>(ex))
                    .Do(_ => progress.OnCompleted());
                return progress.Merge(finished);
            });
        }

        private IObservable<List<IExtensible>> Messages(string method, string path, byte[] body, TimeSpan[] retryDelays,
            HttpStatusCode[] throughCodes)
        {
            return Send(method, path, body, PROTOBUF_CONTENT_TYPE, null)
                .Select(request => ProtobufConverter.DeserializeResponseData(request.downloadHandler.data))
                .WithRetry(retryDelays, throughCodes);
        }

        /// <summary>
        /// Cold: each subscription sends a new request, which is what a retry needs.
        /// </summary>
        private IObservable<UnityWebRequest> Send(string method, string path, byte[] body, string contentType,
            Action<UnityWebRequest> onProgress)
        {
            return Observable.FromCoroutine<UnityWebRequest>((observer, cancel) =>
                SendCore(method, path, body, contentType, onProgress, observer, cancel));
        }

        private IEnumerator SendCore(string method, string path, byte[] body, string contentType,
            Action<UnityWebRequest> onProgress, IObserver<UnityWebRequest> observer, CancellationToken cancel)
        {
            var request = new UnityWebRequest(DomainResolver.BaseUrl.TrimEnd('/') + path, method)
            {
                downloadHandler = new DownloadHandlerBuffer(),
                timeout = TIMEOUT_SECONDS
            };
            if (body != null)
            {
                request.uploadHandler = new UploadHandlerRaw(body);
            }
            if (contentType != null)
            {
                request.SetRequestHeader("Content-Type", contentType);
                request.SetRequestHeader("Accept", contentType);
            }
            if (!string.IsNullOrEmpty(_accessToken))
            {
                request.SetRequestHeader(AUTHORIZATION_HEADER_NAME, "Bearer " + _accessToken);
            }
            foreach (var header in _createRequestHeaders())
            {
                request.SetRequestHeader(header.Name, header.Value);
            }

            _pendingRequests.Add(request);
            var operation = request.SendWebRequest();
            while (!operation.isDone)
            {
                if (cancel.IsCancellationRequested)
                {
                    _pendingRequests.Remove(request);
                    request.Abort();
                    yield break;
                }
                if (onProgress != null) onProgress(request);
                yield return null;
            }

            // Cleared while in flight: whoever asked has been reset, so nothing is signalled.
            if (!_pendingRequests.Remove(request))
            {
                yield break;
            }

            ClockworkResultQueue.Instance.Enqueue(request);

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
