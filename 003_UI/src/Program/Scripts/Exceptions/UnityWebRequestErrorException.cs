using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Program.Scripts.Components.Communication;
using Program.Scripts.Extensions;
using ProtoBuf;
using UnityEngine.Networking;

namespace Program.Scripts.Exceptions
{
    /// <summary>
    /// A finished UnityWebRequest that failed: a transport error or a 4xx/5xx status.
    /// The values are read once here, so they stay usable after the request is gone.
    /// </summary>
    public class UnityWebRequestErrorException : Exception
    {
        /// <summary>
        /// Battle and match progress endpoints; a timeout on these is retried until it gets through.
        /// </summary>
        private static readonly string[] RECONNECT_END_POINT_PATTERNS =
        {
            "/battles/[\\d]",
            "/battles/[\\d]/continue",
            "/matches/[\\d]"
        };

        private const string CHAT_PATH = "/chat/";

        public UnityWebRequestErrorException(UnityWebRequest request)
            : base(string.Format("{0} {1} (status: {2}) {3}", request.method, request.url, request.responseCode, request.error))
        {
            Request = request;
            StatusCode = (HttpStatusCode) request.responseCode;
            RawErrorMessage = request.error;
            Text = request.downloadHandler != null ? request.downloadHandler.text : string.Empty;
            ErrorModels = ReadErrorModels(request.downloadHandler != null ? request.downloadHandler.data : null);
        }

        public UnityWebRequest Request { get; private set; }

        public HttpStatusCode StatusCode { get; private set; }

        public string RawErrorMessage { get; private set; }

        /// <summary>
        /// Response body as text, for the log.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// The server's error messages in the response body; empty when the body holds none or is
        /// not a message list (a proxy's page, a cut-off body).
        /// </summary>
        public List<App.Models.Error> ErrorModels { get; private set; }

        public bool IsReConnectError()
        {
            return StatusCode.IsTimeOut() && RECONNECT_END_POINT_PATTERNS.Any(x => Regex.IsMatch(Request.url, x));
        }

        public bool IsChatError()
        {
            return new Uri(Request.url).AbsolutePath.StartsWith(CHAT_PATH);
        }

        private static List<App.Models.Error> ReadErrorModels(byte[] body)
        {
            try
            {
                return ProtobufConverter.DeserializeResponseData(body).OfType<App.Models.Error>().ToList();
            }
            catch (Exception e)
            {
                if (e is InvalidDataException || e is IOException || e is ProtoException || e is InvalidCastException)
                {
                    return new List<App.Models.Error>();
                }
                throw;
            }
        }
    }
}
