/*
 * Describes a payment call. The constructor fills default path values, and BuildEndpoint turns
 * Guid, Selector, AppId and an optional PaymentId into path segments. GetJson picks the body the
 * base request sends for POST or PUT, and GetTorvatraResponse wraps the raw result.
 */
using System;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPaymentRequest : TorvatraRequest<TorvatraPaymentResponse>
    {
        public TorvatraPaymentRequest(TorvatraApi api) : base(api)
        {
            this.Selector = "@self";
            this.AppId = "@app";
        }

        public string Guid { get; set; }
        public string Selector { get; set; }
        public string AppId { get; set; }
        public string PaymentId { get; set; }

		public TorvatraPayment Payment { get; set; }

        protected override void BuildEndpoint(UriBuilder uri)
        {
            NetUtility.AppendEncodedPath(uri, "payment");
            NetUtility.AppendEncodedPath(uri, Guid);
            NetUtility.AppendEncodedPath(uri, Selector);
            NetUtility.AppendEncodedPath(uri, AppId);
            // PaymentId is the only optional segment: with Guid "@me" and no PaymentId the path
            // ends payment/@me/@self/@app.
            if (PaymentId != null)
            {
                NetUtility.AppendEncodedPath(uri, PaymentId);
            }
        }

        protected override string GetJson()
        {
            // A set Payment replaces the Parameters dictionary as the body, so Parameters entries
            // are not sent with a POST that carries a payment.
            if (Payment != null)
            {
                return TORVATRA.Unity.Json.JsonMapper.ToJson(Payment.Compat());
            }

            return base.GetJson();
        }
        protected override TorvatraPaymentResponse GetTorvatraResponse(RawResult response)
        {
            return new TorvatraPaymentResponse(this, response);
        }

        internal string getFormat()
        {
            // Reads the "format" entry; the dictionary indexer throws KeyNotFoundException until
            // setFormat has stored one.
            return (string) this.Parameters["format"];
        }

        internal void setFormat(string format)
        {
            this.Parameters["format"] = format;
        }
    }
}
