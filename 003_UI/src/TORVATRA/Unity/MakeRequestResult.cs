/*
 * Carries a status code, an rc integer, a body string and headers.
 */
using System.Collections.Generic;

namespace TORVATRA.Unity
{
    public class MakeRequestResult
    {
        public int statusCode;

        public int rc;

        public string body;

        public Dictionary<string, string> headers;
    }
}
