// Stand-in for the Unity engine (UnityEngine.Networking): UnityWebRequest doing real HTTP (see HttpWorker).
// SendWebRequest returns an AsyncOperation that completes on a later frame, once the reply is in.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Mirrors Unity's web request over a background HttpWorker. SendWebRequest copies the url,
    /// method, upload body and content type, timeout, redirect limit and headers into the worker,
    /// and passes each received chunk to the download handler. It then settles the outcome on the
    /// engine loop through Finish, which sets responseCode, error, result and isDone and completes
    /// the operation. A cached asset bundle skips the network and finishes with code 200 on a
    /// posted callback. Abort and the network completion callback each return early once isDone is
    /// set.
    /// </summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";

        private readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>();
        private HttpWorker _worker;
        private UnityWebRequestAsyncOperation _operation;
        private bool _disposed;

        public UnityWebRequest()
        {
            method = kHttpVerbGET;
            redirectLimit = 32;
            disposeDownloadHandlerOnDispose = true;
            disposeUploadHandlerOnDispose = true;
        }

        public UnityWebRequest(string url)
            : this()
        {
            this.url = url;
        }

        public UnityWebRequest(Uri uri)
            : this(uri.AbsoluteUri)
        {
        }

        public UnityWebRequest(string url, string method)
            : this(url)
        {
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        /// <summary>
        /// In this stub url, method, timeout and the handlers are plain properties that can still
        /// be set after SendWebRequest, where they no longer affect the request already sent,
        /// whereas Unity throws InvalidOperationException once the request has been sent.
        /// </summary>
        public string url { get; set; }

        public Uri uri
        {
            get { return new Uri(url); }
            set { url = value.AbsoluteUri; }
        }

        public string method { get; set; }

        public int timeout { get; set; }

        public int redirectLimit { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; }

        public bool disposeUploadHandlerOnDispose { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool isDone { get; private set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public Result result { get; private set; }

        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        public float downloadProgress
        {
            get
            {
                if (isDone)
                {
                    return 1f;
                }
                if (_worker == null || _worker.ExpectedLength <= 0)
                {
                    return _worker == null ? -1f : 0f;
                }
                return Mathf.Clamp01((float)_worker.Received / _worker.ExpectedLength);
            }
        }

        // ---- factories ----------------------------------------------------------------------

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Get(Uri uri)
        {
            return Get(uri.AbsoluteUri);
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbHEAD);
        }

        public static UnityWebRequest Delete(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbDELETE);
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return Put(uri, Encoding.UTF8.GetBytes(bodyData));
        }

        // A string body is URL-encoded whole and sent as a form, as Unity does.
        public static UnityWebRequest Post(string uri, string postData)
        {
            var bytes = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(EscapeURL(postData));
            var upload = new UploadHandlerRaw(bytes) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                request.uploadHandler = new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
            }
            return request;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var form = new WWWForm();
            foreach (var pair in formFields)
            {
                form.AddField(pair.Key, pair.Value);
            }
            return Post(uri, form);
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? string.Empty)) { contentType = contentType };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static string EscapeURL(string s)
        {
            return WWW.EscapeURL(s);
        }

        public static string UnEscapeURL(string s)
        {
            return WWW.UnEscapeURL(s);
        }

        // ---- headers ------------------------------------------------------------------------

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            }
            // Accepted after sending too, when it no longer reaches the worker, whereas Unity
            // throws InvalidOperationException for request headers set once the request has been
            // sent.
            _requestHeaders[name] = value;
        }

        public string GetResponseHeader(string name)
        {
            if (_worker == null)
            {
                return null;
            }
            foreach (var pair in _worker.ResponseHeaders)
            {
                if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return _worker == null || !isDone ? null : new Dictionary<string, string>(_worker.ResponseHeaders);
        }

        // ---- sending ------------------------------------------------------------------------

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (_operation != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be changed");
            }
            _operation = new UnityWebRequestAsyncOperation { webRequest = this };
            var bundleHandler = downloadHandler as DownloadHandlerAssetBundle;
            var cached = bundleHandler != null ? bundleHandler.Cached(url) : null;
            if (cached != null)
            {
                EngineLoop.Post(() =>
                {
                    bundleHandler.CompleteFromCache(cached);
                    Finish(200, null, Result.Success);
                });
                return _operation;
            }
            _worker = new HttpWorker
            {
                Url = url,
                Method = method,
                Body = uploadHandler != null ? uploadHandler.data : null,
                ContentType = uploadHandler != null ? uploadHandler.contentType : null,
                TimeoutSeconds = timeout,
                RedirectLimit = redirectLimit
            };
            foreach (var pair in _requestHeaders)
            {
                _worker.Headers[pair.Key] = pair.Value;
            }
            var worker = _worker;
            var handler = downloadHandler;
            EngineLoop.BeginBackground();
            worker.Start(
                (chunk, count) =>
                {
                    if (handler != null)
                    {
                        handler.Receive(chunk, count);
                    }
                },
                () => EngineLoop.EndBackground(() =>
                {
                    if (isDone)
                    {
                        return;
                    }
                    if (handler != null && !worker.NetworkError)
                    {
                        try
                        {
                            handler.Complete(url);
                        }
                        catch (Exception e)
                        {
                            Finish(worker.ResponseCode, e.Message, Result.DataProcessingError);
                            return;
                        }
                    }
                    var outcome = worker.NetworkError ? Result.ConnectionError : worker.ResponseCode >= 400 ? Result.ProtocolError : Result.Success;
                    Finish(worker.ResponseCode, worker.Error, outcome);
                }));
            return _operation;
        }

        [Obsolete("Use SendWebRequest.")]
        public AsyncOperation Send()
        {
            return SendWebRequest();
        }

        private void Finish(long code, string errorText, Result outcome)
        {
            responseCode = code;
            error = errorText;
            result = outcome;
            isDone = true;
            _operation.Complete();
        }

        public void Abort()
        {
            if (isDone)
            {
                return;
            }
            if (_worker != null)
            {
                _worker.Abort();
            }
            if (_operation != null)
            {
                Finish(0, "Request aborted", Result.ConnectionError);
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (!isDone && _worker != null)
            {
                _worker.Abort();
            }
            if (disposeDownloadHandlerOnDispose && downloadHandler != null)
            {
                downloadHandler.Dispose();
            }
            if (disposeUploadHandlerOnDispose && uploadHandler != null)
            {
                uploadHandler.Dispose();
            }
        }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return GetAssetBundle(uri, 0u);
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint crc)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc = 0)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, hash, crc), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, CachedAssetBundle cachedAssetBundle, uint crc = 0)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, cachedAssetBundle, crc), null);
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null);
        }

        /// <summary>
        /// nonReadable is ignored here, so the texture handler is always the default one, whereas
        /// Unity makes the downloaded texture non-readable when it is true.
        /// </summary>
        public static UnityWebRequest GetTexture(string uri, bool nonReadable)
        {
            return GetTexture(uri);
        }
    }
}
