/*
 * Wraps an ApiClient and hands it a header factory that yields a GameUserId and a Nonce header, so
 * requests can carry both. The constructor registers that factory once. After that, each
 * IApiClient member forwards its arguments to the wrapped client and returns its observable
 * unchanged. Status-code handling, retries and response parsing therefore all stay in ApiClient.
 * Build this wrapper once around an ApiClient and pass it wherever an IApiClient is expected.
 */
using System.Collections.Generic;
using System.Net;
using Program.Scripts.Components.Communication.RequestHeaders;
using ProtoBuf;
using UniRx;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

namespace Program.Scripts.Components.Communication
{
    /// <summary>
    /// GameUserIDとNonceをHTTPヘッダに乗せるApiClient
    /// </summary>
    public class SecureApiClient : IApiClient
    {
        /// <summary>
        /// The client every call is forwarded to; the constructor gives it the header factory
        /// before any forwarding method can run.
        /// </summary>
        readonly ApiClient _apiClient;

        public SecureApiClient(ApiClient apiClient)
        {
            _apiClient = apiClient;
            // The lambda builds a fresh list with new GameUserId and Nonce objects each time it
            // runs, so header instances are never shared between invocations.
            _apiClient.SetCreateRequestHeadersFunction(() => new List<IRequestHeader>
            {
                new GameUserId(),
                new Nonce()
            });
        }
        /// <summary>
        /// The codes array is passed through untouched, so the wrapped client alone decides which
        /// HTTP statuses count as acceptable.
        /// </summary>
        public IObservable<List<IExtensible>> Get(string endpoint, HttpStatusCode[] codes)
        {
            return _apiClient.Get(endpoint, codes);
        }

        public IObservable<string> GetText(string endpoint)
        {
            return _apiClient.GetText(endpoint);
        }

        public IObservable<Object> GetAsset(string endpoint)
        {
            return _apiClient.GetAsset(endpoint);
        }

        public IObservable<List<IExtensible>> Put(string endpoint, List<IExtensible> protobuf, HttpStatusCode[] codes)
        {
            return _apiClient.Put(endpoint, protobuf, codes);
        }

        public IObservable<List<IExtensible>> Post(string endpoint, List<IExtensible> protobuf, HttpStatusCode[] codes)
        {
            return _apiClient.Post(endpoint, protobuf, codes);
        }

        public IObservable<List<IExtensible>> Post(string endpoint, HttpStatusCode[] codes)
        {
            return _apiClient.Post(endpoint, codes);
        }

        public IObservable<Unit> Delete(string endpoint)
        {
            return _apiClient.Delete(endpoint);
        }

        /// <summary>
        /// The type argument is forwarded as well, so this wrapper adds no parsing or result-code
        /// conversion of its own.
        /// </summary>
        public IObservable<T> PostAndParseResultCode<T>(string endpoint, List<IExtensible> protobuf, HttpStatusCode[] codes)
        {
            return _apiClient.PostAndParseResultCode<T>(endpoint, protobuf, codes);
        }

        // The rest of IApiClient, passed through the same way.
        public IObservable<string> GetJson(string endpoint)
        {
            return _apiClient.GetJson(endpoint);
        }

        public IObservable<List<IExtensible>> Get(string endpoint, List<IExtensible> protobuf, HttpStatusCode[] codes)
        {
            return _apiClient.Get(endpoint, protobuf, codes);
        }

        public IObservable<List<IExtensible>> Post(string endpoint, List<IExtensible> protobuf, bool withRetry, HttpStatusCode[] codes)
        {
            return _apiClient.Post(endpoint, protobuf, withRetry, codes);
        }

        public IObservable<List<IExtensible>> Put(string endpoint, HttpStatusCode[] codes)
        {
            return _apiClient.Put(endpoint, codes);
        }

        public IObservable<List<IExtensible>> Delete(string endpoint, HttpStatusCode[] codes)
        {
            return _apiClient.Delete(endpoint, codes);
        }

        public IObservable<List<IExtensible>> Delete(string endpoint, List<IExtensible> protobuf, HttpStatusCode[] codes)
        {
            return _apiClient.Delete(endpoint, protobuf, codes);
        }

        /// <summary>
        /// The progress-reporting upload is forwarded like the others, and the wrapped client
        /// returns the UploadHandler observable directly.
        /// </summary>
        public IObservable<UploadHandler> UploadWithProgress(string endpoint, List<IExtensible> protobufs, HttpStatusCode[] codes)
        {
            return _apiClient.UploadWithProgress(endpoint, protobufs, codes);
        }
    }
}
