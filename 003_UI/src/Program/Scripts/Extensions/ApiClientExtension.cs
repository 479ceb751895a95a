/*
 * Adds retry and error handling to observables of protobuf message lists returned by API calls.
 * WithRetry chains the private OnErrorRetry, which resubscribes to the source after each
 * UnityWebRequestErrorException using the supplied delays, with a Catch that hands the last error
 * to HandleException. HandleException logs the request, then either rethrows for caller-listed
 * status codes or shows the shared error popup and returns a stream that never emits. In a battle
 * scene, reconnect-type errors instead wait on a timeout popup and retry once it emits, without
 * using up the delay array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Program.Scripts.Exceptions;
using ProtoBuf;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Extensions
{
    public static class ApiClientExtension
    {
        /// <summary>
        /// Observableに対して一連のリトライ処理を追加します
        /// 通信エラーの場合、delaySpansの配列順にdelaySpan分の時間を開けて通信処理を再実行します
        ///</summary>
        ///<param name="source">リトライするObservable</param>
        ///<param name="delaySpans">リトライ間隔</param>
        ///<param name="throuhStatusCodes">エラーポップアップを出さずにそのままエラーを流すステータスコード</param>
        public static IObservable<List<IExtensible>> WithRetry(
            this IObservable<List<IExtensible>> source, TimeSpan[] delaySpans, HttpStatusCode[] throuhStatusCodes = null)
        {
            // Order matters: retries run first, so Catch only sees the error that survives them;
            // DistinctUntilChanged then drops a list equal, by default equality, to the one before
            // it.
            return source
                .OnErrorRetry(Debug.LogException, delaySpans)
                .Catch<List<IExtensible>, UnityWebRequestErrorException>(ex => {
                    return HandleException(ex, throuhStatusCodes);
                })
                .DistinctUntilChanged();
        }
        
        private static IObservable<List<IExtensible>> HandleException(UnityWebRequestErrorException error, HttpStatusCode[] throuhStatusCodes = null)
        {
            var requestInfo = $"{error.Request.method} {error.Request.url} (status: {error.Request.responseCode}) ";
            Debug.LogErrorFormat("[APIClient] HTTPリクエスト中にエラーが発生しました: {0}\n{1}\n{2}", requestInfo,
                error.RawErrorMessage, error.Text);

            // スルーするステータスコードの場合には直接Throwする
            if (throuhStatusCodes != null && throuhStatusCodes.Any(x => x == error.StatusCode))
            {
                return Observable.Throw<List<IExtensible>>(error);
            }

            // エラーダイアログは共通ポップアップで作成する
            ErrorPopupController.ShowErrorPopup(error);

            // onErrorResumeNext的な何か
            return Observable.Never<List<IExtensible>>();
        }
        
        static IObservable<List<IExtensible>> OnErrorRetry(this IObservable<List<IExtensible>> source, Action<UnityWebRequestErrorException> onError,
            TimeSpan[] delay)
        {
            return OnErrorRetry(source, onError, delay, Scheduler.DefaultSchedulers.TimeBasedOperations);
        }

        static IObservable<List<IExtensible>> OnErrorRetry(this IObservable<List<IExtensible>> source, Action<UnityWebRequestErrorException> onError,
            TimeSpan[] delay, IScheduler delayScheduler)
        {
            // Defer gives each subscription its own attempt counter, and self refers to the whole
            // Catch chain, so every retry resubscribes with this same handler.
            return Observable.Defer(() =>
            {
                var count = 0;
                IObservable<List<IExtensible>> self = null;
                self = source.Catch<List<IExtensible>, UnityWebRequestErrorException>(ex =>
                {
                    onError(ex);

                    // A negative delay is treated as zero, which resubscribes immediately.
                    var dueTime = delay[count].Ticks < 0 ? TimeSpan.Zero : delay[count];

                    // This path does not advance count, so battle reconnect errors can repeat as
                    // often as the popup emits.
                    if (SceneDirector.InBattleScene() && ex.IsReConnectError())
                    {
                        // UnityWebRequest Timeout, Http Timeout, WifiのみのCode Timeoutの場合接続できるか確認する
                        return ErrorPopupController.ShowTimeoutErrorPopup().SelectMany((x) =>
                        {
                            PopupController.Instance.CloseStartAsCoroutine();
                            LoadingShortTransition.StartLoading();
                            return dueTime == TimeSpan.Zero
                                ? self.SubscribeOn(Scheduler.CurrentThread)
                                : self.DelaySubscription(dueTime, delayScheduler).SubscribeOn(Scheduler.CurrentThread);
                        });
                    }
                    
                    // Outside battle, count advances only here, after dueTime was read: with
                    // delays [1s, 2s], the first error retries after 1s and the second is
                    // rethrown, since count then reaches 2; inside battle, every other error is
                    // rethrown at once.
                    if (ex.IsChatError() || ex.StatusCode.IsNotRetryStatus() 
                    || (SceneDirector.InBattleScene() || ++count >= delay.Length))
                    {
                        return Observable.Throw<List<IExtensible>>(ex);
                    }
                    return dueTime == TimeSpan.Zero
                        ? self.SubscribeOn(Scheduler.CurrentThread)
                        : self.DelaySubscription(dueTime, delayScheduler).SubscribeOn(Scheduler.CurrentThread);
                });

                return self;
            });
        }
    }
}
