// Stand-in for the game's server: the HTTP side, on 127.0.0.1 only, one request at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ProtoBuf;
using Program.Scripts.Components.Communication;

namespace GameServer
{
    public class Server
    {
        private const string MODELS_QUERY_NAME = "protobuf";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Router _router;
        private readonly Store _store;

        // Set once the listener has started: a connection made before that can break its start.
        public readonly ManualResetEvent Started = new ManualResetEvent(false);

        public Server(int port, Router router, Store store)
        {
            _router = router;
            _store = store;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Run(CancellationToken cancel)
        {
            _listener.Start();
            Started.Set();
            cancel.Register(() => _listener.Stop());
            while (!cancel.IsCancellationRequested)
            {
                HttpListenerContext http;
                try
                {
                    http = _listener.GetContext();
                }
                catch (Exception) when (cancel.IsCancellationRequested)
                {
                    break;
                }
                catch (HttpListenerException)
                {
                    break;
                }
                // The chat's Socket.IO connections are served beside the requests (ChatSockets).
                if (http.Request.IsWebSocketRequest && http.Request.Url.AbsolutePath == "/socket.io/")
                {
                    _store.ChatSockets.Accept(http);
                    continue;
                }
                // One at a time: the store needs no locks and a request sees the last one's changes.
                try
                {
                    Answer(http);
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    // The connection was gone before the answer was written; the next request goes on.
                    Console.WriteLine("  connection closed: " + ex.Message);
                }
            }
        }

        private void Answer(HttpListenerContext http)
        {
            var request = http.Request;
            var response = http.Response;
            var status = 200;
            byte[] body = new byte[0];
            var contentType = "application/octet-stream";
            try
            {
                var context = new ApiContext
                {
                    Method = request.HttpMethod.ToUpperInvariant(),
                    Path = request.Url.AbsolutePath,
                    Query = new Dictionary<string, string>(),
                    Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase),
                    Store = _store
                };
                foreach (var key in request.QueryString.AllKeys)
                {
                    if (key != null) context.Query[key] = request.QueryString[key];
                }
                foreach (var key in request.Headers.AllKeys)
                {
                    context.Headers[key] = request.Headers[key];
                }
                try
                {
                    // The body form is the client's own (ProtobufConverter), read here as ApiClient writes it.
                    context.Messages = ProtobufConverter.DeserializeResponseData(ReadBody(request, context.Query)).Cast<object>().ToList();
                }
                catch (InvalidDataException error)
                {
                    throw new ApiError(400, error.Message);
                }
                var messages = _router.Dispatch(context);
                var raw = messages.Count == 1 ? messages[0] as RawReply : null;
                if (raw != null)
                {
                    contentType = raw.ContentType;
                    body = raw.Body;
                }
                else
                {
                    body = ProtobufConverter.SerializeRequestData(messages.Cast<IExtensible>());
                }
            }
            catch (ApiError error)
            {
                status = error.Status;
                if (error.Code != 0) body = ProtobufConverter.SerializeRequestData(new IExtensible[] { Models.Error(error.Code, error.Message) });
                Console.WriteLine("  refused {0}: {1}", status, error.Message);
            }
            catch (Exception ex)
            {
                status = 500;
                Console.WriteLine("  failed: " + ex);
            }
            Console.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery.Split('?')[0], status);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// A GET carries its messages Base64 in the "protobuf" query value (ApiClient.Get with models).
        /// </summary>
        private static byte[] ReadBody(HttpListenerRequest request, Dictionary<string, string> query)
        {
            string encoded;
            if (query.TryGetValue(MODELS_QUERY_NAME, out encoded) && !string.IsNullOrEmpty(encoded))
            {
                try
                {
                    return Convert.FromBase64String(encoded);
                }
                catch (FormatException)
                {
                    throw ApiError.BadRequest("query protobuf is not Base64");
                }
            }
            if (!request.HasEntityBody)
            {
                return new byte[0];
            }
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            // Only ApiClient's own bodies are message lists; a form (a payment provider's callback)
            // is read into the query values instead.
            var contentType = request.ContentType ?? string.Empty;
            if (contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                var form = System.Web.HttpUtility.ParseQueryString(System.Text.Encoding.UTF8.GetString(body));
                foreach (var key in form.AllKeys)
                {
                    if (key != null) query[key] = form[key];
                }
                return new byte[0];
            }
            return body;
        }
    }
}
