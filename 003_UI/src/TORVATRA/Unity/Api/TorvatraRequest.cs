/*
 * Shared request pipeline for the API wrappers: a subclass supplies the path through
 * BuildEndpoint, the body through GetJson and the result wrapper through GetTorvatraResponse.
 * Execute and ExecuteAsync both read the SDK settings and login token and build the base URI and
 * path. They then send Parameters as query pairs, or a JSON body for POST and PUT, through CoreApi
 * with a timeout. HTTP errors are turned back into raw results, so a response object is built for
 * them too; Execute blocks for that object, while ExecuteAsync hands it to callbacks.
 */
using TORVATRA.Unity.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UniRx;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public abstract class TorvatraRequest<T> : ITorvatraRequest where T: TorvatraResponse
    {
        /// <summary>
        /// Timeout in milliseconds, applied through TimeSpan.FromMilliseconds; it starts at
        /// TorvatraApi.DefaultTimeout.
        /// </summary>
        public int Timeout { get; set; }
        private string _method = "GET";

        internal TorvatraRequest(TorvatraApi api)
        {
            this.Api = api;
            this.Timeout = TorvatraApi.DefaultTimeout;
            this.Parameters = new Dictionary<string, object>();
        }

        public int AuthLegged { get { return this.Api.AuthLegged; } }

        public TorvatraApi Api { get; private set; }
        public string Method
        {
            get { return this._method; }
            set
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentException();
                // Stored upper-cased so that "post" still matches the "POST" check in Execute;
                // null or empty throws ArgumentException.
                this._method = value.ToUpper();
            }
        }

        public IDictionary<string, object> Parameters { get; private set; }

        protected abstract void BuildEndpoint(UriBuilder uri);
        protected virtual UriBuilder GetBaseUri()
        {
            return new UriBuilder
            {
                Scheme = SdkPlugin.socialApiPath.scheme,
                Host = SdkPlugin.socialApiPath.host,
                Path = SdkPlugin.socialApiPath.endpoint
            };
        }

        public string ContentType { get { return "application/json"; } }

        protected virtual string GetJson()
        {
            // With no parameters the body is null; subclasses can override this to send their own
            // object, as TorvatraPaymentRequest does.
            if (Parameters.Count == 0)
            {
                return null;
            }

            return TORVATRA.Unity.Json.JsonMapper.ToJson(Parameters);
        }

        protected abstract T GetTorvatraResponse(RawResult result);

        protected internal TV GetParameter<TV>(string key, TV def)
        {
            object value;
            if (Parameters.TryGetValue(key, out value))
            {
                // Missing keys and null values both give def. A stored value of another type makes
                // the cast throw, so a long stored under a key read as int fails.
                return value != null ? (TV)value : def;
            }

            return def;
        }

        public T Execute()
        {
            var settings = SdkPlugin.settings;
            var token = SdkPlugin.loginInfo.accessToken;
            var oauthParams = new OAuthParams()
            {
                consumerKey = settings.consumerKey,
                consumerSecret = settings.consumerSecret,
                accessToken = token
            };

            var builder = GetBaseUri();
            BuildEndpoint(builder);

            // Only POST and PUT carry a body; every other method, DELETE included, sends
            // Parameters as query pairs instead.
            var hasPostData = (Method == "POST" || Method == "PUT");

            var post = hasPostData ? Encoding.UTF8.GetBytes(GetJson()) : null;

            Dictionary<string, string> headers = null;
            // The requestor id travels as a header only when the Api set it, as TorvatraRequestApi
            // does.
            if(Api.AdditionalParameters.ContainsKey("xoauth_requestor_id")){
                headers = new Dictionary<string, string>();
                headers.Add("xoauth_requestor_id",Api.AdditionalParameters ["xoauth_requestor_id"]);
            }

            

            // AuthLegged 3 selects trusted signing, and any other value selects two-legged. Only
            // HttpException is caught, so a timeout still ends in an error, which Wait rethrows
            // here to the caller.
            return CoreApi.RawRequestAsObservable(
                Method, builder.Uri.ToString(),
                hasPostData ? null : Parameters.Select(x => new KeyValuePair<string, string>(x.Key, ToString(x.Value))),
                post == null ? null : new Dictionary<string, string>() { { "Content-Type", ContentType } },
                post,
                AuthLegged == 3 ? OAuthKind.Trusted : OAuthKind.TwoLegged, oauthParams, headers
                ).Timeout(TimeSpan.FromMilliseconds(Timeout)).Catch<RawResult, HttpException>(
                    (ex) =>
                    {
                        return Observable.Create<RawResult>((observer) =>
                        {
                            // 利用規約の同意が確認出来なかった場合のみ同意ポップアップを表示する
                            if (ex.result.statusCode == 405)
                            {
                                SdkPlugin.OpenUpgradeDialogForGuest();
                            }
                            // The error result is emitted as a normal value, so
                            // GetTorvatraResponse still builds a response whose IsSuccess is false
                            // and whose ErrorMessage holds the body.
                            observer.OnNext(ex.result);
                            observer.OnCompleted();
                            return Disposable.Empty;
                        });
                    }).Select(x => GetTorvatraResponse(x))
                .Wait();
        }

        public void ExecuteAsync(Action<T> success)
        {
            this.ExecuteAsync(success, null, null);
        }

        public void ExecuteAsync(Action<T> success, Action<Exception> error)
        {
            this.ExecuteAsync(success, error, null);
        }

        public void ExecuteAsync(Action<T> success, Action<Exception> error, Action complete)
        {
            // success is required because the pipeline calls it for each result; error and
            // complete may be null.
            if (success == null) throw new ArgumentNullException("success");

            var settings = SdkPlugin.settings;
            var token = SdkPlugin.loginInfo.accessToken;
            var oauthParams = new OAuthParams()
            {
                consumerKey = settings.consumerKey,
                consumerSecret = settings.consumerSecret,
                accessToken = token
            };

            var builder = GetBaseUri();
            BuildEndpoint(builder);

            var hasPostData = (Method == "POST" || Method == "PUT");

            var post = hasPostData ? Encoding.UTF8.GetBytes(GetJson()) : null;

            Dictionary<string, string> headers = null;
            if(Api.AdditionalParameters.ContainsKey("xoauth_requestor_id")){
                headers = new Dictionary<string, string>();
                headers.Add("xoauth_requestor_id",Api.AdditionalParameters ["xoauth_requestor_id"]);
            }
            
            // Repeats Execute's setup but subscribes instead of blocking; ObserveOnMainThread
            // moves the callbacks onto Unity's main thread.
            CoreApi.RawRequestAsObservable(
                Method, builder.Uri.ToString(),
                hasPostData ? null : Parameters.Select(x => new KeyValuePair<string, string>(x.Key, ToString(x.Value))),
                post == null ? null : new Dictionary<string, string>() { { "Content-Type", ContentType } },
                post,
                AuthLegged == 3 ? OAuthKind.Trusted : OAuthKind.TwoLegged, oauthParams, headers
                ).Timeout(TimeSpan.FromMilliseconds(Timeout)).Catch<RawResult, HttpException>(
                    (ex) =>
                    {
                        return Observable.Create<RawResult>((observer) =>
                        {
                            // 利用規約の同意が確認出来なかった場合のみ同意ポップアップを表示する
                            if (ex.result.statusCode == 405)
                            {
                                SdkPlugin.OpenUpgradeDialogForGuest();
                            }
                            observer.OnNext(ex.result);
                            observer.OnCompleted();
                            return Disposable.Empty;
                        });
                    }).ObserveOnMainThread().Do(x => success(GetTorvatraResponse(x)))
                .CatchIgnore((Exception ex) =>
                {
                    // CatchIgnore receives timeouts and any exception thrown by
                    // GetTorvatraResponse or by the success callback itself, and ends the sequence
                    // without rethrowing.
                    if (error != null) error(ex);
                })
                .Finally(() =>
                {
                    // Finally runs after either success or error, so complete is the last callback
                    // in both cases.
                    if (complete != null) complete();
                })
                .Subscribe();
        }

        private static string ToString(object value)
        {
            // Turns a parameter into query text. Strings pass through, sequences are joined with
            // commas (recursively for object sequences), and anything else uses ToString, so a
            // ThumbnailSize value becomes its enum name.
            if (value == null) return null;

            if (value is string) return value as string;
            if (value is IEnumerable<string>) return JoinValues((IEnumerable<string>)value);
            // A List<object> holding 1 and a list of "x","y" becomes "1,x,y". A List<int> is not
            // an IEnumerable<object>, since covariance does not reach value types, so it falls to
            // value.ToString().
            if (value is IEnumerable<object>) return JoinValues((IEnumerable<object>)value);
            return value.ToString();
        }

        private static string JoinValues(IEnumerable<string> values)
        {
            return String.Join(",", values.ToArray());
        }

        private static string JoinValues(IEnumerable<object> values)
        {
            return JoinValues(values.Select(ToString));
        }

    }
}
