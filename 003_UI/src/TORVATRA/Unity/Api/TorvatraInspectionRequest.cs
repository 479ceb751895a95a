/*
 * Builds a request on the inspection endpoint for user texts. AppId and TextId form the path,
 * while the text body and the output format are stored in the inherited Parameters dictionary
 * under "data" and "format". The raw reply becomes a TorvatraInspectionResponse.
 */
using System;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm調査リクエスト
    /// <br>UserTextが取得できる</br>
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraInspectionRequest : TorvatraRequest<TorvatraInspectionResponse>
    {
        /// <summary>
        /// リクエストクラス
        /// </summary>
        /// <param name="api"></param>
        public TorvatraInspectionRequest(TorvatraApi api)
            : base(api)
        {
            // TorvatraBatchApi sets "@app" as well, so a request built directly already uses the
            // same app token.
            this.AppId = "@app";
        }

        /// <summary>
        /// AppId
        /// <br>取得先のアプリID</br>
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// TextId
        /// <br>取得先のユーザーテキストのID</br>
        /// </summary>
        public string TextId { get; set; }

        /// <summary>
        /// Endpoint
        /// </summary>
        /// <param name="uri"></param>
        protected override void BuildEndpoint(UriBuilder uri)
        {
            // The path is inspection, AppId, then TextId only when it is set. For example, TextId
            // "7" gives inspection/@app/7; without it the path stops at inspection/@app.
            NetUtility.AppendEncodedPath(uri, "inspection");
            NetUtility.AppendEncodedPath(uri, this.AppId);
            if (this.TextId != null)
            {
                NetUtility.AppendEncodedPath(uri, this.TextId);
            }
        }

        /// <summary>
        /// レスポンス返す
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected override TorvatraInspectionResponse GetTorvatraResponse(RawResult response)
        {
            return new TorvatraInspectionResponse(this, response);
        }

        internal string Format
        {
            get {
                return (string) this.Parameters["format"];
            }
            set {
                this.Parameters["format"] = value;
            }
        }

        /// <summary>
        /// Text
        /// <br>ユーザーテキストの本文</br>
        /// </summary>
        public string Text
        {
            get
            {
                // The text lives in the "data" parameter rather than in a path segment.
                return (string) this.Parameters["data"];
            }
            set
            {
                this.Parameters["data"] = value;
            }
        }
    }
}
