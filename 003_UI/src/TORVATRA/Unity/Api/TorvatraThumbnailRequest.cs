/*
 * Builds a thumbnail call whose path is thumbnail, then AppId, then the joined Pid list. Size and
 * VGA adjustment are kept in Parameters for the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraThumbnailRequest : TorvatraRequest<TorvatraThumbnailResponse>
    {
        public TorvatraThumbnailRequest(TorvatraApi api)
            : base(api)
        {
            this.AppId = "@app";
            this.Pid = new List<string>();
        }

        public string AppId { get; set; }
        public IList<string> Pid { get; private set; }

        protected override void BuildEndpoint(UriBuilder uri)
        {
            NetUtility.AppendEncodedPath(uri, "thumbnail");
            NetUtility.AppendEncodedPath(uri, AppId);
            // All ids form one segment: Pid {"10","20"} gives thumbnail/@app/10,20.
            NetUtility.AppendEncodedPath(uri, string.Join(",", Pid.ToArray()));
        }

        protected override TorvatraThumbnailResponse GetTorvatraResponse(RawResult response)
        {
            return new TorvatraThumbnailResponse(this, response);
        }

        internal string Format
        {
            get { return (string)Parameters["format"]; }
            set { Parameters["format"] = value; }
        }

        public ThumbnailSize Size
        {
            // Both the cast and the indexer need "size" to exist, so read Size only after it has
            // been set, as RequestThumbnail does.
            get { return (ThumbnailSize)Parameters["size"]; }
            set { Parameters["size"] = value; }
        }

        public bool IsAdjustVga
        {
            get { return Parameters.ContainsKey("adjustVga") && (string)Parameters["adjustVga"] == "on"; }
            // False removes the key instead of storing "off", so the query then has no adjustVga
            // pair at all.
            set { if (!value) Parameters.Remove("adjustVga"); else Parameters["adjustVga"] = "on"; }
        }
    }
}
