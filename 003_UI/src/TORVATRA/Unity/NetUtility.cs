using System;
using System.Text;

namespace TORVATRA.Unity
{
    /// <summary>
    /// URL building for the social API: RFC 3986 percent-encoding, as OAuth 1.0 requires.
    /// </summary>
    public static class NetUtility
    {
        /// <summary>
        /// Encodes everything but the unreserved characters, so the value is safe as a query value
        /// or a path segment.
        /// </summary>
        public static string EscapeUriString(string value)
        {
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                var c = (char) b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(((int) b).ToString("X2"));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends one encoded segment to the path; "@" and "," stay as they are, since the API's
        /// selectors (@me, @self, @app) and id lists ("id1,id2") are written with them.
        /// </summary>
        public static void AppendEncodedPath(UriBuilder uri, string segment)
        {
            var path = uri.Path ?? string.Empty;
            if (!path.EndsWith("/"))
            {
                path += "/";
            }
            uri.Path = path + EscapeUriString(segment).Replace("%40", "@").Replace("%2C", ",");
        }
    }
}
