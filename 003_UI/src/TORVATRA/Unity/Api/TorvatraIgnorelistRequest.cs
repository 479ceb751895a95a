/*
 * Builds a request on the ignore-list endpoint for one owner. It is either paged through
 * StartIndex and Count or narrowed to one target through Pid, and the raw reply goes to
 * TorvatraIgnorelistResponse. Path pieces live in plain properties, while paging, format and
 * fields are stored in the inherited Parameters dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm無視リストリクエスト
    /// <br>無視リストが取得できる</br>
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraIgnorelistRequest : TorvatraRequest<TorvatraIgnorelistResponse>
    {
        /// <summary>
        /// リクエストクラス
        /// </summary>
        /// <param name="api"></param>
        public TorvatraIgnorelistRequest(TorvatraApi api)
            : base(api)
        {
            // Only Selector gets a default; Guid and Pid start null.
            this.Selector = "@all";
        }

        /// <summary>
        /// Guid
        /// <br>無視リストを作っているPlayerのId</br>
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Selector
        /// <br>取得するデータの選択子</br>
        /// </summary>
        public string Selector { get; set; }

        /// <summary>
        /// Pid
        /// <br>対象のIdの人物</br>
        /// </summary>
        public string Pid { get; set; }

        /// <summary>
        /// Endpoint
        /// </summary>
        /// <param name="uri"></param>
        protected override void BuildEndpoint(UriBuilder uri)
        {
            // The order gives ignorelist, Guid, Selector, then Pid when it is set. For example,
            // owner "A" checking "B" yields ignorelist/A/@all/B, while a paged request stops at
            // ignorelist/A/@all.
            NetUtility.AppendEncodedPath(uri, "ignorelist");
            NetUtility.AppendEncodedPath(uri, this.Guid);
            NetUtility.AppendEncodedPath(uri, this.Selector);
            if (this.Pid != null)
            {
                NetUtility.AppendEncodedPath(uri, this.Pid);
            }
        }

        /// <summary>
        /// レスポンス返す
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        protected override TorvatraIgnorelistResponse GetTorvatraResponse(RawResult response)
        {
            return new TorvatraIgnorelistResponse(this, response);
        }

        internal string Format
        {
            get {
                // Reads the raw entry and casts it, with no fallback value, unlike Count and
                // StartIndex.
                return (string) this.Parameters["format"];
            }
            set {
                this.Parameters["format"] = value;
            }
        }

        internal IList<string> Fields
        {
            get {
                // The value is stored as an IList<string>, and the getter's cast expects that same
                // type back.
                return (IList<string>) this.Parameters["fields"];
            }
            set {
                this.Parameters["fields"] = value;
            }
        }

        /// <summary>
        /// Count
        /// <br>取得するデータの数</br>
        /// </summary>
        public int Count
        {
            get
            {
                // GetParameter falls back to 0 when "count" has not been set, as in requests made
                // by CheckIgnoredUserBy.
                return this.GetParameter<int>("count", 0);
            }
            set
            {
                this.Parameters["count"] = value;
            }
        }

        /// <summary>
        /// StartIndex
        /// <br>取得するデータのオフセット</br>
        /// </summary>
        public int StartIndex
        {
            get
            {
                // Reads 0 when unset, so an unpaged request reports offset 0.
                return this.GetParameter<int>("startIndex", 0);
            }
            set
            {
                this.Parameters["startIndex"] = value;
            }
        }
    }
}
