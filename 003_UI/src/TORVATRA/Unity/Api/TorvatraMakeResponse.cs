/*
 * Exposes a make-request reply as Code and Data. On success they hold the returned rc and body. On
 * failure Data holds the error message, and a fixed Japanese text replaces it when the message
 * mentions INVALID_GADGET_TOKEN.
 */
using System;

using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm任意レスポンス
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraMakeResponse : TorvatraResponse
    {
        public TorvatraMakeResponse(TorvatraMakeRequest request, MakeRequestResult result, RawResult response) : base(request, response) {
            if (IsSuccess)
            {
                // Code is set only here, so it stays 0 for failed calls.
                Code = result.rc;
                Data = result.body;
            }
            else
            {
                if (ErrorMessage.IndexOf("INVALID_GADGET_TOKEN") >= 0)
                {
                    Data = "INVALID_GADGET_TOKEN セキュリティトークンが不正です";
                }
                else
                {
                    Data = ErrorMessage;
                }
            }
        }

        public int Code { get; set; }
        public string Data { get; private set; }

        protected override void LoadJson(RawResult response) {
            // loading nothing here.
        }

    }
}
