/*
 * Turns a payment call's raw result into a read-only list of TorvatraPayment, filled from the JSON
 * "entry" on success and empty otherwise, so Payments is never null once the object is built.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraPaymentResponse : TorvatraResponse
    {
        public TorvatraPaymentResponse(TorvatraPaymentRequest request, RawResult response)
            : base(request, response)
        {
        }

        public ReadOnlyCollection<TorvatraPayment> Payments { get; private set; }

        protected override void LoadJson(RawResult response)
        {
            if (IsSuccess)
            {
                // LoadJson runs from the base constructor after ResponseCode is set, so IsSuccess
                // is already valid here.
                var entry = LoadEntry<Payment>(response);
                if (entry.GetEntry() != null)
                {
                    this.Payments = new ReadOnlyCollection<TorvatraPayment>(entry.GetEntry().Select(x => (TorvatraPayment)x).ToList());
                }
                else
                {
                    this.Payments = new ReadOnlyCollection<TorvatraPayment>(new TorvatraPayment[0]);
                }
            }
            else
            {
                this.Payments = new ReadOnlyCollection<TorvatraPayment>(new TorvatraPayment[0]);
            }
        }
    }
}
