/*
 * Turns a dictionary into a URL query string. Each key and each text value is escaped with
 * Uri.EscapeDataString.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Utils
{
    public static class QueryString
    {
        /// <summary>
        /// name=value pairs joined by '&', both escaped. A bool is written as "true"/"false".
        /// </summary>
        public static string ToQueryString(IDictionary<string, object> parameters)
        {
            return string.Join("&", parameters
                .Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(ToText(x.Value)))
                .ToArray());
        }

        private static string ToText(object value)
        {
            // A null value is sent as an empty value, e.g. "key=".
            if (value == null) return string.Empty;
            if (value is bool) return (bool) value ? "true" : "false";
            // Invariant culture keeps 1.5 as "1.5" whatever the device's locale.
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
