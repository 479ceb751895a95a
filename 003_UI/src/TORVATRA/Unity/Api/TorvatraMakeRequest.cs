/*
 * Sends an arbitrary POST to CallbackUrl with PostData through RestApiHelper.Batch, outside the
 * base request pipeline, so the base URI and endpoint hooks produce nothing. Execute blocks until
 * the reply arrives, while ExecuteAsync reports it through callbacks. Both bound the call by the
 * inherited Timeout in milliseconds and turn an HttpException into an ordinary result with its
 * status code and decoded body. The private GetTorvatraResponse then repacks that result as a
 * RawResult for TorvatraMakeResponse.
 */
using System;
using System.Collections.Generic;

using TORVATRA.Unity;
using TORVATRA.Unity.Json;
using UniRx;

namespace TORVATRA.Unity.Api
{
    /// <summary>
    /// Dmm任意リクエスト
    /// </summary>
    [System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraMakeRequest : TorvatraRequest<TorvatraMakeResponse>
    {
        /// <summary>
        /// Read when Execute or ExecuteAsync runs and passed unchanged to PostMakeRequest.
        /// </summary>
        public string CallbackUrl;
        public Dictionary<String, string> PostData;

        public TorvatraMakeRequest(TorvatraApi api)
            : base(api)
        {
        }

        protected override UriBuilder GetBaseUri()
        {
            return null;
        }

        public TorvatraMakeResponse Execute()
        {
            var makeRequest = RestApiHelper.Batch
                                           .PostMakeRequest(CallbackUrl, PostData)
                                           .Timeout(TimeSpan.FromMilliseconds(Timeout))
                                           .Catch<MakeRequestResult, HttpException>(ex =>
                                             {
                                                 return UniRx.Observable.Create<MakeRequestResult>(observer => {
                                                     // A 405 status also opens the guest upgrade dialog
                                                     // before the error is turned into a normal result.
                                                     if (ex.result.statusCode == 405)
                                                     {
                                                         Torvatra.OpenUpgradeDialogForGuest();
                                                     }
                                                     // convert HttpException to MakeRequestResult
                                                     var result = new MakeRequestResult();
                                                     result.statusCode = ex.result.statusCode;
                                                     result.body = System.Text.Encoding.UTF8.GetString(ex.result.body);
                                                     observer.OnNext(result);
                                                     observer.OnCompleted();
                                                     return UniRx.Disposable.Empty;
                                                 });
                                              })
                                           .Select(x => GetTorvatraResponse( x ));
            
            // Wait blocks the calling thread. A timeout is not an HttpException, so the Catch
            // above does not convert it, and it surfaces from Wait as an exception.
            return makeRequest.Wait();
        }

        public void ExecuteAsync(Action<TorvatraMakeResponse> success, Action<System.Exception> error, Action complete)
        {
            // Only success is required; error and complete are optional and are skipped when null.
            if (success == null) throw new ArgumentNullException("success");

            // Delivery moves to Unity's main thread before the callbacks, so success, error and
            // complete run there. An exception thrown by success also becomes an error that
            // CatchIgnore passes to error. The subscription is not kept, so a started call cannot
            // be cancelled.
            RestApiHelper.Batch
                .PostMakeRequest(CallbackUrl, PostData)
                .Timeout(TimeSpan.FromMilliseconds(Timeout))
                .Catch<MakeRequestResult, HttpException>(ex =>
                {
                    return UniRx.Observable.Create<MakeRequestResult>(observer => {
                        if (ex.result.statusCode == 405)
                        {
                            Torvatra.OpenUpgradeDialogForGuest();
                        }
                        // convert HttpException to MakeRequestResult
                        var result = new MakeRequestResult();
                        result.statusCode = ex.result.statusCode;
                        result.body = System.Text.Encoding.UTF8.GetString(ex.result.body);
                        observer.OnNext(result);
                        observer.OnCompleted();
                        return UniRx.Disposable.Empty;
                    });
                })
                .ObserveOnMainThread()
                .Do(x => success(GetTorvatraResponse(x)))
                .CatchIgnore((Exception ex) => { if (error != null) error(ex); })
                .Finally(() => { if (complete != null) complete(); })
                .Subscribe();
        }

        protected override void BuildEndpoint(UriBuilder uri)
        {
        }

        protected override TorvatraMakeResponse GetTorvatraResponse(RawResult result)
        {
            // Always throws; this class builds responses only through the MakeRequestResult
            // overload below.
            throw new NotSupportedException();
        }

        private TorvatraMakeResponse GetTorvatraResponse(MakeRequestResult result)
        {
            var rawResult = new RawResult();
            rawResult.statusCode = result.statusCode;
            // Re-encodes the string body as UTF-8 bytes because TorvatraResponse takes a
            // RawResult. The original result is passed along as well, so the response can read its
            // rc.
            rawResult.body = System.Text.Encoding.UTF8.GetBytes(result.body);
            return new TorvatraMakeResponse(this, result, rawResult);
        }

    }
}
