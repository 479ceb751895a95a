/*
 * Holds one payment: identifiers, a nullable status and timestamps, several URLs, a message, and
 * its PaymentItem list, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace TORVATRA.Unity
{
    public class Payment
    {
        public string paymentId;

        public string appId;

        public string userId;

        public int? status;

        public string callbackUrl;

        public string finishPageUrl;

        public string transactionUrl;

        public string message;

        public DateTime? orderedTime;

        public DateTime? executedTime;

        public List<PaymentItem> paymentItems = new List<PaymentItem>();
    }
}
