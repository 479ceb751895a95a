// Stand-in for the Unity engine (UnityEngine.Networking): the real HTTP under UnityWebRequest and WWW. A request
// runs on a worker thread through System.Net.HttpWebRequest; the caller decides how the result gets back to
// the main thread (UnityWebRequest completes on the frame loop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Runs one HTTP exchange on a thread-pool thread. Start queues Run, which sends the headers
    /// and body, streams the response through the receive callback, and records the status code,
    /// headers and error. Any exception becomes a network error, and Finished is set just before
    /// done runs on that same worker thread.
    /// </summary>
    internal sealed class HttpWorker
    {
        public string Url;
        public string Method = "GET";
        public byte[] Body;
        public string ContentType;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
        public int TimeoutSeconds;
        public int RedirectLimit = 32;

        // Results, written by the worker before Done is raised.
        public long ResponseCode;
        public string Error;
        public bool NetworkError;
        public readonly Dictionary<string, string> ResponseHeaders = new Dictionary<string, string>();
        public long ExpectedLength = -1;
        public long Received;
        public volatile bool Finished;

        private volatile HttpWebRequest _request;
        private volatile bool _aborted;

        public void Start(Action<byte[], int> receive, Action done)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    Run(receive);
                }
                catch (Exception e)
                {
                    NetworkError = true;
                    Error = _aborted ? "Request aborted" : e.Message;
                }
                Finished = true;
                done();
            });
        }

        public void Abort()
        {
            _aborted = true;
            var r = _request;
            if (r != null)
            {
                r.Abort();
            }
        }

        private void Run(Action<byte[], int> receive)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url);
            _request = request;
            request.Method = Method;
            // A connection of its own: a pooled one that the server has closed meanwhile fails the request.
            request.KeepAlive = false;
            request.AllowAutoRedirect = RedirectLimit > 0;
            if (RedirectLimit > 0)
            {
                request.MaximumAutomaticRedirections = RedirectLimit;
            }
            if (TimeoutSeconds > 0)
            {
                request.Timeout = TimeoutSeconds * 1000;
                request.ReadWriteTimeout = TimeoutSeconds * 1000;
            }
            foreach (var pair in Headers)
            {
                SetHeader(request, pair.Key, pair.Value);
            }
            if (Body != null && Method != "GET" && Method != "HEAD")
            {
                if (request.ContentType == null)
                {
                    request.ContentType = ContentType ?? "application/octet-stream";
                }
                request.ContentLength = Body.Length;
                using (var s = request.GetRequestStream())
                {
                    s.Write(Body, 0, Body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    NetworkError = true;
                    Error = _aborted ? "Request aborted"
                        : e.Status == WebExceptionStatus.Timeout ? "Request timeout"
                        : e.Status == WebExceptionStatus.NameResolutionFailure ? "Cannot resolve destination host"
                        : e.Status == WebExceptionStatus.ConnectFailure ? "Cannot connect to destination host"
                        : e.Message;
                    return;
                }
            }
            using (response)
            {
                ResponseCode = (long)response.StatusCode;
                foreach (var key in response.Headers.AllKeys)
                {
                    ResponseHeaders[key] = response.Headers[key];
                }
                ExpectedLength = response.ContentLength;
                if (ResponseCode >= 400)
                {
                    Error = "HTTP/1.1 " + ResponseCode + " " + response.StatusDescription;
                }
                using (var s = response.GetResponseStream())
                {
                    var buffer = new byte[16384];
                    int n;
                    while (s != null && (n = s.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        receive(buffer, n);
                        Received += n;
                    }
                }
            }
        }

        // Some headers may only be set through their properties.
        private static void SetHeader(HttpWebRequest request, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-type":
                    request.ContentType = value;
                    break;
                case "accept":
                    request.Accept = value;
                    break;
                case "user-agent":
                    request.UserAgent = value;
                    break;
                case "referer":
                    request.Referer = value;
                    break;
                case "content-length":
                case "host":
                case "connection":
                case "expect":
                case "transfer-encoding":
                case "date":
                    break;
                case "if-modified-since":
                    request.IfModifiedSince = DateTime.Parse(value);
                    break;
                default:
                    request.Headers[name] = value;
                    break;
            }
        }
    }
}
