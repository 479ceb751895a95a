/*
 * Builds a people lookup: path segments come from Guid, Selector and an optional Pid, and query
 * values are kept in the base Parameters dictionary through typed properties. For GET the base
 * request turns each Parameters entry into a query value, so these properties shape the query
 * directly.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPeopleRequest : TorvatraRequest<TorvatraPeopleResponse>
    {
        /// <summary>
        /// Mirrors the last value given to HasApp; the filter entries themselves live in
        /// Parameters.
        /// </summary>
        private bool hasApp;
        public TorvatraPeopleRequest(TorvatraApi api)
            : base(api)
        {
            // Seeding "fields" with an empty list lets Fields be read before any assignment. On a
            // GET an empty list is sent as an empty string, and {"id","displayName"} would become
            // "id,displayName".
            Parameters["fields"] = new List<string>();
        }

        public string Guid { get; set; }
        public string Selector { get; set; }
        public string Pid { get; set; }

        protected override void BuildEndpoint(UriBuilder uri)
        {
            NetUtility.AppendEncodedPath(uri, "people");
            NetUtility.AppendEncodedPath(uri, Guid);
            NetUtility.AppendEncodedPath(uri, Selector);
            if (Pid != null)
            {
                NetUtility.AppendEncodedPath(uri, Pid);
            }
        }

        protected override TorvatraPeopleResponse GetTorvatraResponse(RawResult response)
        {
            return new TorvatraPeopleResponse(this, response);
        }

        internal string Format
        {
            get { return (string)Parameters["format"]; }
            set { Parameters["format"] = value; }
        }

        internal IList<string> Fields
        {
            get { return (IList<string>)Parameters["fields"]; }
            set { Parameters["fields"] = value; }
        }

        public int Count
        {
            // GetParameter returns 0 when "count" is missing or null, so an unset Count reads as
            // 0.
            get { return GetParameter<int>("count", 0); }
            set { Parameters["count"] = value; }
        }

        public int StartIndex
        {
            get { return GetParameter<int>("startIndex", 0); }
            set { Parameters["startIndex"] = value; }
        }

        internal string FilterBy
        {
            get { return (string)Parameters["filterBy"]; }
            set { Parameters["filterBy"] = value; }
        }

        internal string FilterOp
        {
            get { return (string)Parameters["filterOp"]; }
            set { Parameters["filterOp"] = value; }
        }

        internal string FilterValue
        {
            get { return (string)Parameters["filterValue"]; }
            set { Parameters["filterValue"] = value; }
        }

        public bool HasApp
        {
            get { return hasApp; }
            set
            {
                hasApp = value;
                // Turning the flag off keeps the three keys in Parameters with null values. Their
                // getters then return null instead of throwing, and the base request converts each
                // one to a null query value.
                if (hasApp)
                {
                    FilterBy = "hasApp";
                    FilterOp = "equals";
                    FilterValue = "true";
                }
                else
                {
                    FilterBy = null;
                    FilterOp = null;
                    FilterValue = null;
                }
            }
        }
    }
}
