// Stand-in for the Adjust SDK (namespace com.adjust.sdk): one event to track, with its revenue
// and callback parameters.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        private readonly Dictionary<string, string> _callbackParameters = new Dictionary<string, string>();

        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }

        public string EventToken { get; private set; }

        public double? Revenue { get; private set; }

        public string Currency { get; private set; }

        public IDictionary<string, string> CallbackParameters
        {
            get { return _callbackParameters; }
        }

        public void setRevenue(double amount, string currency)
        {
            Revenue = amount;
            Currency = currency;
        }

        public void addCallbackParameter(string key, string value)
        {
            _callbackParameters[key] = value;
        }
    }
}
