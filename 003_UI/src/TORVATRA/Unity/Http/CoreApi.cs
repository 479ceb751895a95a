/*
 * Sends one social API request through UnityWebRequest, optionally signed with an OAuth 1.0
 * HMAC-SHA1 Authorization header. RawRequestAsObservable builds the URL, body and headers inside
 * Defer, so each subscription makes a fresh request with a new nonce and timestamp. The Send
 * coroutine drives that request and reports a single RawResult or an error. OAuthHeader signs the
 * bare URL together with the same filtered query pairs that are appended to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UniRx;
using UnityEngine.Networking;

namespace TORVATRA.Unity.Http
{
    /// <summary>
    /// The SDK's HTTP core: sends one request of the social API, signed with OAuth 1.0
    /// (HMAC-SHA1), and answers the raw status and body. A 4xx/5xx answer fails with
    /// HttpException, which still carries the result.
    /// </summary>
    public static class CoreApi
    {
        /// <summary>
        /// query goes into the URL (and the signature); body, when set, is sent as it is with the
        /// contentHeaders. headers are extra request headers, e.g. xoauth_requestor_id.
        /// </summary>
        public static IObservable<RawResult> RawRequestAsObservable(
            string method,
            string url,
            IEnumerable<KeyValuePair<string, string>> query,
            Dictionary<string, string> contentHeaders,
            byte[] body,
            OAuthKind oauthKind,
            OAuthParams oauthParams,
            Dictionary<string, string> headers)
        {
            return Observable.Defer(() =>
            {
                // Pairs whose value is null are dropped, so they appear neither in the URL nor in
                // the signature; a null query means no pairs.
                var queryList = query == null
                    ? new List<KeyValuePair<string, string>>()
                    : query.Where(x => x.Value != null).ToList();
                // With no pairs the URL is used as given; otherwise key a with value "b c" gives
                // url?a=b%20c. OAuthHeader receives url without this query and the pairs
                // separately.
                var requestUrl = queryList.Count == 0
                    ? url
                    : url + "?" + string.Join("&", queryList.Select(x => NetUtility.EscapeUriString(x.Key) + "=" + NetUtility.EscapeUriString(x.Value)).ToArray());

                var request = new UnityWebRequest(requestUrl, method);
                // A buffer download handler is always attached so Send can read the answer from
                // downloadHandler.data.
                request.downloadHandler = new DownloadHandlerBuffer();
                if (body != null)
                {
                    request.uploadHandler = new UploadHandlerRaw(body);
                }
                if (contentHeaders != null)
                {
                    foreach (var header in contentHeaders)
                    {
                        request.SetRequestHeader(header.Key, header.Value);
                        // Content-Type is also stored on the upload handler, which exists only
                        // when a body was given.
                        if (request.uploadHandler != null && header.Key == "Content-Type")
                        {
                            request.uploadHandler.contentType = header.Value;
                        }
                    }
                }
                if (headers != null)
                {
                    foreach (var header in headers)
                    {
                        request.SetRequestHeader(header.Key, header.Value);
                    }
                }
                // OAuthKind.None sends the request without an Authorization header.
                if (oauthKind != OAuthKind.None)
                {
                    request.SetRequestHeader("Authorization", OAuthHeader(method, url, queryList, oauthKind, oauthParams));
                }
                // The coroutine receives a cancellation token that is set when the subscription is
                // disposed, and Send checks it every frame.
                return Observable.FromCoroutine<RawResult>((observer, cancel) => Send(request, observer, cancel));
            });
        }

        private static IEnumerator Send(UnityWebRequest request, IObserver<RawResult> observer, CancellationToken cancel)
        {
            // The using block disposes the request on every exit: success, error status, no
            // response or cancellation.
            using (request)
            {
                var operation = request.SendWebRequest();
                while (!operation.isDone)
                {
                    // A disposed subscription aborts the request and ends without emitting
                    // anything.
                    if (cancel.IsCancellationRequested)
                    {
                        request.Abort();
                        yield break;
                    }
                    yield return null;
                }

                // Status 0 is no answer at all (no connection, timeout): there is no result to carry.
                if (request.responseCode == 0)
                {
                    observer.OnError(new System.Net.WebException(request.error ?? "no response"));
                    yield break;
                }
                var result = new RawResult
                {
                    statusCode = (int) request.responseCode,
                    body = request.downloadHandler.data ?? new byte[0]
                };
                // Status 400 and above fails with HttpException carrying status and body; any
                // other status is emitted once and then completes.
                if (result.statusCode >= 400)
                {
                    observer.OnError(new HttpException(result));
                    yield break;
                }
                observer.OnNext(result);
                observer.OnCompleted();
            }
        }

        /// <summary>
        /// Two-legged signs with the consumer alone; three-legged and trusted add the user's
        /// access token.
        /// </summary>
        private static string OAuthHeader(string method, string baseUrl, List<KeyValuePair<string, string>> query, OAuthKind kind, OAuthParams oauthParams)
        {
            // The fixed oauth parameters: the nonce is a new GUID on each call and the timestamp
            // is whole seconds since 1970-01-01 UTC.
            var oauth = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("oauth_consumer_key", oauthParams.consumerKey ?? string.Empty),
                new KeyValuePair<string, string>("oauth_nonce", Guid.NewGuid().ToString("N")),
                new KeyValuePair<string, string>("oauth_signature_method", "HMAC-SHA1"),
                new KeyValuePair<string, string>("oauth_timestamp", ((long) (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString()),
                new KeyValuePair<string, string>("oauth_version", "1.0"),
            };
            // TwoLegged never sends oauth_token; other kinds send it only when the token string is
            // not empty, and their key includes the token secret either way.
            var withToken = kind != OAuthKind.TwoLegged;
            var token = oauthParams.accessToken;
            if (withToken && !string.IsNullOrEmpty(token.token))
            {
                oauth.Add(new KeyValuePair<string, string>("oauth_token", token.token));
            }

            // The signature covers every query and oauth parameter, sorted by encoded name then value.
            var normalized = string.Join("&", oauth.Concat(query)
                .Select(x => new KeyValuePair<string, string>(NetUtility.EscapeUriString(x.Key), NetUtility.EscapeUriString(x.Value)))
                .OrderBy(x => x.Key, StringComparer.Ordinal).ThenBy(x => x.Value, StringComparer.Ordinal)
                .Select(x => x.Key + "=" + x.Value).ToArray());
            // Method, encoded bare URL and encoded parameter string joined by "&"; the parameter
            // string is encoded a second time here, so its "=" becomes %3D and its "&" %26.
            var baseString = method + "&" + NetUtility.EscapeUriString(baseUrl) + "&" + NetUtility.EscapeUriString(normalized);
            // The HMAC key is the encoded consumer secret, "&", then the encoded token secret; for
            // TwoLegged it ends in a bare "&", e.g. "cs&".
            var key = NetUtility.EscapeUriString(oauthParams.consumerSecret ?? string.Empty) + "&" +
                      (withToken ? NetUtility.EscapeUriString(token.secret ?? string.Empty) : string.Empty);
            string signature;
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }
            // The signature is added only after signing, so it is not part of its own base string;
            // the header carries the oauth pairs but not the query.
            oauth.Add(new KeyValuePair<string, string>("oauth_signature", signature));
            return "OAuth " + string.Join(", ", oauth.Select(x => NetUtility.EscapeUriString(x.Key) + "=\"" + NetUtility.EscapeUriString(x.Value) + "\"").ToArray());
        }
    }
}
