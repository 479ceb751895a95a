/*
 * Builds calls of the social API on top of CoreApi. Each public method names an OAuth kind, an
 * HTTP method, optional query parameters, an optional body and the path segments, and hands them
 * to Send. Send defers the work to subscription time, so the SDK's settings, login info and API
 * address are read anew for each subscription. Raw serializes the body to UTF-8 JSON, adds the
 * requestor header and calls CoreApi, and ReadResult maps the answer to RestApiResult<T>. Request
 * calls are Trusted and name the signed-in user as requestor; Batch calls are TwoLegged and send
 * no requestor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORVATRA.Unity.Http;
using TORVATRA.Unity.Json;
using UniRx;

namespace TORVATRA.Unity
{
    /// <summary>
    /// Calls of the platform's social API at the address the SDK reports, signed with OAuth 1.0
    /// by the app's consumer key. Request calls act as the signed-in user (his token, "@me");
    /// Batch calls are the app's own, two-legged, and name the users they are about.
    /// </summary>
    public static class RestApiHelper
    {
        /// <summary>
        /// Every call here is Trusted, so Send adds xoauth_requestor_id with the signed-in user's
        /// id and OAuthHeader adds that user's access token.
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// The signed-in user's own profile.
            /// </summary>
            public static IObservable<RestApiResult<Person>> GetMyProfile(QueryParameterBuilder parameters)
            {
                // The path becomes the API endpoint followed by /people/@me/@self;
                // AppendEncodedPath leaves the "@" unescaped.
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", "@me", "@self");
            }

            public static IObservable<RestApiResult<Person>> GetMyFriends(QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", "@me", "@friends");
            }

            public static IObservable<RestApiResult<Person>> GetMyFriend(string friendId, QueryParameterBuilder parameters)
            {
                // A null friendId drops the last segment, because BaseUrl skips nulls, which gives
                // the same URL as GetMyFriends.
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", "@me", "@friends", friendId);
            }

            public static IObservable<RestApiResult<Person>> GetProfile(string userId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", userId, "@self");
            }

            public static IObservable<RestApiResult<Person>> GetFriends(string userId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", userId, "@friends");
            }

            public static IObservable<RestApiResult<Person>> GetFriend(string userId, string friendId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.Trusted, "GET", parameters, null, "people", userId, "@friends", friendId);
            }

            public static IObservable<RestApiResult<Unit>> PostActivity(Activity activity)
            {
                // The app id is read from SdkPlugin.settings when this method is called, not at
                // subscription, because it is an argument to Send rather than part of the deferred
                // work.
                return Send<Unit>(OAuthKind.Trusted, "POST", null, activity, "activities", "@me", "@self", SdkPlugin.settings.appId);
            }

            public static IObservable<RestApiResult<Unit>> PostMessage(Message message)
            {
                return Send<Unit>(OAuthKind.Trusted, "POST", null, message, "messages", "@me", "@outbox");
            }

            /// <summary>
            /// Registers the order; the answer's entry carries the payment id and the page where
            /// the user pays (SdkPlugin.OpenPaymentViewAsObservable).
            /// </summary>
            public static IObservable<RestApiResult<Payment>> PostPayment(Payment payment, QueryParameterBuilder parameters = null)
            {
                // parameters is optional here; null sends no query.
                return Send<Payment>(OAuthKind.Trusted, "POST", parameters, payment, "payment", "@me", "@self", "@app");
            }

            public static IObservable<RestApiResult<UserText>> GetInspection(IEnumerable<string> textIds)
            {
                // The ids become one comma-joined segment, e.g. a and b give /inspection/@app/a,b,
                // and AppendEncodedPath leaves the comma unescaped.
                return Send<UserText>(OAuthKind.Trusted, "GET", null, null, "inspection", "@app", JoinIds(textIds));
            }

            /// <summary>
            /// Sends the user's text for screening; the entry's textId names it from then on.
            /// </summary>
            public static IObservable<RestApiResult<UserText>> PostInspection(string data)
            {
                // The dictionary is sent as the JSON object {"data": ...} with Content-Type
                // application/json.
                return Send<UserText>(OAuthKind.Trusted, "POST", null, new Dictionary<string, string> { { "data", data } }, "inspection", "@app");
            }

            public static IObservable<RestApiResult<Unit>> PutInspection(string textId, string data)
            {
                return Send<Unit>(OAuthKind.Trusted, "PUT", null, new Dictionary<string, string> { { "data", data } }, "inspection", "@app", textId);
            }

            public static IObservable<RestApiResult<Unit>> DeleteInspection(IEnumerable<string> textIds)
            {
                return Send<Unit>(OAuthKind.Trusted, "DELETE", null, null, "inspection", "@app", JoinIds(textIds));
            }

            public static IObservable<RestApiResult<Ignorelist>> GetMyIgnorelist()
            {
                return Send<Ignorelist>(OAuthKind.Trusted, "GET", null, null, "ignorelist", "@me", "@all");
            }

            /// <summary>
            /// The entry is true when the user is on the list.
            /// </summary>
            public static IObservable<RestApiResult<bool>> ExistsInMyIgnorelist(string targetId)
            {
                // With T as bool, ReadResult reads entry either as a single true or false or as a
                // list of them.
                return Send<bool>(OAuthKind.Trusted, "GET", null, null, "ignorelist", "@me", "@all", targetId);
            }

            public static IObservable<RestApiResult<Ignorelist>> GetIgnorelist(string userId)
            {
                return Send<Ignorelist>(OAuthKind.Trusted, "GET", null, null, "ignorelist", userId, "@all");
            }

            public static IObservable<RestApiResult<bool>> ExistsInIgnorelist(string userId, string targetId)
            {
                return Send<bool>(OAuthKind.Trusted, "GET", null, null, "ignorelist", userId, "@all", targetId);
            }

            public static IObservable<RestApiResult<Thumbnail>> GetThumbnail(IEnumerable<string> userIds, QueryParameterBuilder parameters)
            {
                return Send<Thumbnail>(OAuthKind.Trusted, "GET", parameters, null, "thumbnail", "@app", JoinIds(userIds));
            }
        }

        /// <summary>
        /// Calls signed with the consumer key and secret only: no access token and no requestor
        /// header, so the user is named in the path.
        /// </summary>
        public static class Batch
        {
            public static IObservable<RestApiResult<Person>> GetProfile(string userId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.TwoLegged, "GET", parameters, null, "people", userId, "@self");
            }

            public static IObservable<RestApiResult<Person>> GetFriends(string userId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.TwoLegged, "GET", parameters, null, "people", userId, "@friends");
            }

            public static IObservable<RestApiResult<Person>> GetFriend(string userId, string friendId, QueryParameterBuilder parameters)
            {
                return Send<Person>(OAuthKind.TwoLegged, "GET", parameters, null, "people", userId, "@friends", friendId);
            }

            public static IObservable<RestApiResult<Unit>> PostMessage(Message message)
            {
                return Send<Unit>(OAuthKind.TwoLegged, "POST", null, message, "messages", "@me", "@outbox");
            }

            public static IObservable<RestApiResult<Payment>> GetPayment(string userId, string paymentId)
            {
                // Reads one payment by its id under the given user's path.
                return Send<Payment>(OAuthKind.TwoLegged, "GET", null, null, "payment", userId, "@self", "@app", paymentId);
            }

            public static IObservable<RestApiResult<UserText>> GetInspection(IEnumerable<string> textIds)
            {
                return Send<UserText>(OAuthKind.TwoLegged, "GET", null, null, "inspection", "@app", JoinIds(textIds));
            }

            public static IObservable<RestApiResult<Ignorelist>> GetIgnorelist(string userId)
            {
                return Send<Ignorelist>(OAuthKind.TwoLegged, "GET", null, null, "ignorelist", userId, "@all");
            }

            public static IObservable<RestApiResult<bool>> ExistsInIgnorelist(string userId, string targetId)
            {
                return Send<bool>(OAuthKind.TwoLegged, "GET", null, null, "ignorelist", userId, "@all", targetId);
            }

            public static IObservable<RestApiResult<Thumbnail>> GetThumbnail(IEnumerable<string> userIds, QueryParameterBuilder parameters)
            {
                return Send<Thumbnail>(OAuthKind.TwoLegged, "GET", parameters, null, "thumbnail", "@app", JoinIds(userIds));
            }

            /// <summary>
            /// The platform posts postData to url (the game's server) for the signed-in user and
            /// hands back that server's answer: rc is its status, body and headers its reply.
            /// </summary>
            public static IObservable<MakeRequestResult> PostMakeRequest(string url, Dictionary<string, string> postData)
            {
                // The platform receives the target url, the method and the form fields as one JSON
                // body; a null postData is sent as an empty object.
                var body = new Dictionary<string, object>
                {
                    { "url", url },
                    { "method", "POST" },
                    { "postData", postData ?? new Dictionary<string, string>() },
                };
                // The callback must learn whose call it is, so the user goes along as requestor.
                return Observable.Defer(() => Raw(OAuthKind.TwoLegged, "POST", BaseUrl("makerequest", "@app"), null, body, SdkPlugin.loginInfo.userId))
                    .Select(raw =>
                    {
                        // An empty or whitespace-only body yields an empty MakeRequestResult
                        // instead of a JSON parse.
                        var text = Encoding.UTF8.GetString(raw.body ?? new byte[0]);
                        var result = string.IsNullOrEmpty(text.Trim())
                            ? new MakeRequestResult()
                            : JsonMapper.ToObject<MakeRequestResult>(text);
                        // The status of the platform's own answer is kept apart from rc, the game
                        // server's status inside the body.
                        result.statusCode = raw.statusCode;
                        // headers is never null for the caller, even when the JSON leaves it out.
                        if (result.headers == null)
                        {
                            result.headers = new Dictionary<string, string>();
                        }
                        return result;
                    });
            }
        }

        /// <summary>
        /// Defer computes the requestor id, URL and signature anew on each subscription, so
        /// subscribing again rereads the login and signs with a fresh nonce.
        /// </summary>
        private static IObservable<RestApiResult<T>> Send<T>(OAuthKind kind, string method, QueryParameterBuilder parameters, object body, params string[] path)
        {
            return Observable.Defer(() =>
            {
                // Only Trusted calls carry the signed-in user as requestor.
                var requestorId = kind == OAuthKind.Trusted ? SdkPlugin.loginInfo.userId : null;
                return Raw(kind, method, BaseUrl(path), parameters, body, requestorId).Select(x => ReadResult<T>(x));
            });
        }

        /// <summary>
        /// The social API's address as the SDK reports it, with the encoded path segments; a null
        /// segment (an id not given) is left off.
        /// </summary>
        private static string BaseUrl(params string[] path)
        {
            var api = SdkPlugin.socialApiPath;
            // A missing API description or empty host throws; when called from inside Send's
            // Defer, the subscriber gets it as an error.
            if (api == null || string.IsNullOrEmpty(api.host))
            {
                throw new InvalidOperationException("The platform reports no social API.");
            }
            var uri = new UriBuilder(api.scheme + "://" + api.host) { Path = api.endpoint ?? string.Empty };
            foreach (var segment in path.Where(x => x != null))
            {
                NetUtility.AppendEncodedPath(uri, segment);
            }
            // This absolute URI is the base URL that CoreApi both requests and signs.
            return uri.Uri.AbsoluteUri;
        }

        private static IObservable<RawResult> Raw(OAuthKind kind, string method, string url, QueryParameterBuilder parameters, object body, string requestorId)
        {
            // Credentials come from SdkPlugin on every call; the access token is passed even for
            // TwoLegged, where OAuthHeader leaves it out.
            var settings = SdkPlugin.settings;
            var oauthParams = new OAuthParams
            {
                consumerKey = settings.consumerKey,
                consumerSecret = settings.consumerSecret,
                accessToken = SdkPlugin.loginInfo.accessToken
            };
            // Any non-null body, whether a dictionary or a model object, is sent as UTF-8 JSON;
            // with no body there is no Content-Type and no upload handler.
            var post = body == null ? null : Encoding.UTF8.GetBytes(JsonMapper.ToJson(body));
            var contentHeaders = post == null ? null : new Dictionary<string, string> { { "Content-Type", "application/json" } };
            var headers = requestorId == null ? null : new Dictionary<string, string> { { "xoauth_requestor_id", requestorId } };
            // A null parameters object sends no query.
            return CoreApi.RawRequestAsObservable(method, url, parameters == null ? null : parameters.ToQuery(), contentHeaders, post, kind, oauthParams, headers);
        }

        private static string JoinIds(IEnumerable<string> ids)
        {
            // An empty sequence gives an empty segment, so AppendEncodedPath leaves a trailing
            // "/".
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// "entry" comes as a list or, for a single item (an object or a value), alone; either
        /// way it reads as a list. An answer without a body has no entry.
        /// </summary>
        private static RestApiResult<T> ReadResult<T>(RawResult response)
        {
            var text = Encoding.UTF8.GetString(response.body ?? new byte[0]);
            RestApiResult<T> result = null;
            if (!string.IsNullOrEmpty(text.Trim()))
            {
                var json = JsonMapper.ToObject(text);
                // Only a JSON object is mapped; a top-level array or value leaves result null, and
                // it falls back to an empty result below.
                if (json.IsObject)
                {
                    var entry = json.Keys.Contains("entry") ? json["entry"] : null;
                    // A present entry that is not an array, e.g. {"entry":{...}} or
                    // {"entry":true}, goes through RestApiSimplexResult<T>; a list or a missing
                    // entry maps straight to RestApiResult<T>.
                    result = entry != null && !entry.IsArray
                        ? JsonMapper.ToObject<RestApiSimplexResult<T>>(text)
                        : JsonMapper.ToObject<RestApiResult<T>>(text);
                }
            }
            // An answer with no body still yields a result object, so the status can be set on it.
            result = result ?? new RestApiResult<T>();
            // The status is set after mapping, so a statusCode field in the JSON never overrides
            // the real HTTP status.
            result.statusCode = response.statusCode;
            return result;
        }
    }
}
