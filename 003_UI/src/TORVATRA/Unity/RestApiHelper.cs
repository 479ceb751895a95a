using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TORVATRA.Unity.Json;
using UniRx;
using UniRx.ProtobufWebRequest;
using UnityEngine.Networking;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Calls of the platform's social API: a GET to the API the SDK reports, signed with OAuth
    /// 1.0 (HMAC-SHA1) by the app's consumer key and the user's access token.
    /// </summary>
    public static class RestApiHelper
    {
        public static class Request
        {
            /// <summary>
            /// The signed-in user's own profile.
            /// </summary>
            public static IObservable<RestApiResult<Person>> GetMyProfile(QueryParameterBuilder parameters)
            {
                return Get<Person>("/people/@me/@self", parameters);
            }
        }

        private static IObservable<RestApiResult<T>> Get<T>(string path, QueryParameterBuilder parameters)
        {
            return Observable.Defer(() =>
            {
                var api = SdkPlugin.socialApiPath;
                if (api == null || string.IsNullOrEmpty(api.host))
                {
                    return Observable.Throw<RestApiResult<T>>(new InvalidOperationException("The platform reports no social API."));
                }
                var baseUrl = string.Format("{0}://{1}{2}{3}", api.scheme, api.host, api.endpoint, path);
                var query = parameters == null
                    ? new List<KeyValuePair<string, string>>()
                    : parameters.ToQuery().ToList();
                var url = query.Count == 0
                    ? baseUrl
                    : baseUrl + "?" + string.Join("&", query.Select(x => Encode(x.Key) + "=" + Encode(x.Value)).ToArray());

                var request = UnityWebRequest.Get(url);
                request.SetRequestHeader("Authorization", OAuthHeader("GET", baseUrl, query, SdkPlugin.settings, SdkPlugin.loginInfo.accessToken));
                return request.ToRequestObservable().Select(x => ReadResult<T>(x));
            });
        }

        /// <summary>
        /// "entry" comes as a list or, for a single item, as an object; either way it reads as a list.
        /// </summary>
        private static RestApiResult<T> ReadResult<T>(UnityWebRequest response)
        {
            var text = response.downloadHandler.text;
            var json = JsonMapper.ToObject(text);
            RestApiResult<T> result;
            if (json.IsObject && json.Keys.Contains("entry") && json["entry"] != null && json["entry"].IsObject)
            {
                result = JsonMapper.ToObject<RestApiSimplexResult<T>>(text);
            }
            else if (json.IsObject && json.Keys.Contains("entry"))
            {
                result = JsonMapper.ToObject<RestApiResult<T>>(text);
            }
            else
            {
                result = new RestApiResult<T>();
            }
            result.statusCode = (int) response.responseCode;
            return result;
        }

        private static string OAuthHeader(string method, string baseUrl, List<KeyValuePair<string, string>> query, SdkSettings settings, AccessToken token)
        {
            var oauth = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("oauth_consumer_key", settings.consumerKey ?? string.Empty),
                new KeyValuePair<string, string>("oauth_nonce", Guid.NewGuid().ToString("N")),
                new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"),
                new KeyValuePair<string, string>("oauth_timestamp", ((long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString()),
                new KeyValuePair<string, string>("oauth_version", "1.0"),
            };
            if (!string.IsNullOrEmpty(token.token))
            {
                oauth.Add(new KeyValuePair<string, string>("oauth_token", token.token));
            }

            // The signature covers every query and oauth parameter, sorted by encoded name then value.
            var normalized = string.Join("&", oauth.Concat(query)
                .Select(x => new KeyValuePair<string, string>(Encode(x.Key), Encode(x.Value)))
                .OrderBy(x => x.Key, StringComparer.Ordinal).ThenBy(x => x.Value, StringComparer.Ordinal)
                .Select(x => x.Key + "=" + x.Value).ToArray());
            var baseString = method + "&" + Encode(baseUrl) + "&" + Encode(normalized);
            var key = Encode(settings.consumerSecret ?? string.Empty) + "&" + Encode(token.secret ?? string.Empty);
            string signature;
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
            oauth.Add(new KeyValuePair<string, string>("oauth_signature", signature));
            return "OAuth " + string.Join(", ", oauth.Select(x => Encode(x.Key) + "=\"" + Encode(x.Value) + "\"").ToArray());
        }

        // RFC 3986 percent-encoding: everything but unreserved characters, as OAuth requires.
        private static string Encode(string value)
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
    }
}
