/*
 * Extension operators for UniRx observables. They bind sprite streams to UI Image components, give
 * a TakeWhile variant that also passes the first failing value, and add a pass-through Debug hook
 * and a filtered side effect. An error catcher shows a popup and then leaves the stream silent.
 */
using System;
using UnityEngine;
using System.Linq;
using UI.Scripts.Popup;
using UnityEngine.UI;

namespace UniRx {
    public static class UniRxExtensionsForEvlerel {
        /// <summary>
        /// Uniqueかつ長ったらしいので.SubscribeToImage(image)で.SubscribeWithState(image, img => {img.sprite = sprite; img.enabled = true})の代替とします。
        /// </summary>
        /// <param name="source"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public static IDisposable SubscribeToImage(this IObservable<Sprite> source, Image image) {
            // The image is passed as state rather than captured; on error, its GameObject is
            // hidden instead of the exception going further.
            return source.SubscribeWithState(image, (sprite, img) => {
                img.sprite = sprite;
                img.enabled = true;
                img.gameObject.SetActive(true);
            }, (ex, img) => {
                img.gameObject.SetActive(false);
            });
        }

        public static IDisposable SubscribeToImage<T>(this IObservable<T> source, Image image,
            Func<T, IObservable<Sprite>> loader) {
            // Each source value starts its own inner load, whose subscription AddTo(img) ties to
            // the image's GameObject lifetime. Earlier loads keep running when a new value
            // arrives, so whichever finishes last sets the sprite.
            return source.SubscribeWithState2(image, loader, (arg, img, ldr) => {
                ldr(arg)
                    .SubscribeWithState(img, (sprite, i) => {
                        i.sprite = sprite;
                        i.enabled = true;
                        i.gameObject.SetActive(true);
                    }, (ex, i) => { i.gameObject.SetActive(false); })
                    .AddTo(img);
            });
        }

        /// <summary>
        /// 条件がTrueになった値をすべて流し、条件がFalseになったイベントが流れてきたらそのイベントがそのOnCompletedまで見て、そのあと終了する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="selector"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IObservable<T> TakeWhileIncludingFirstUnsatisfied<T>(this IObservable<T> source, Func<T, bool> selector) {
            // The source is subscribed twice, once here and once by TakeWhile. First raises an
            // error if the source completes with no failing value, and CatchIgnore turns that
            // error into plain completion so the merge can end.
            var firstUnsatisfiedObservable = source.Where(x => selector(x) == false).First().CatchIgnore();
            // Tracing 1, 2, 5, 3 with x < 4: TakeWhile passes 1 and 2 and completes at 5, the
            // other branch emits 5 and completes, and the output is 1, 2, 5.
            return source.TakeWhile(selector).Merge(firstUnsatisfiedObservable);
        }

        public static IObservable<T> Debug<T>(this IObservable<T> source, string name) {
#pragma warning disable 162
            // Returns the source unchanged; the name argument is not used.
            return source;
#pragma warning restore 162
        }
        
        
        public static IObservable<T> DoWhere<T>(this IObservable<T> source, Func<T, bool> predicate, Action<T> action) {
            // Every value passes through unchanged; the action runs only for values that satisfy
            // the predicate.
            return source.Do(val => {
                if (!predicate(val)) {
                    return;
                }

                action(val);
            });
        }

        /// <summary>
        /// OnErrorでの引数に例外型を渡すことにより、その例外からerrorTextをマップし、自動的にエラーポップアップを表示させます。
        /// 不特定多数における下記のものを共通化して、バグの温床を作らない趣旨で作成しました。
        /// .Catch(ex => {
        ///     ErrorPopupController.ShowErrorPopup(errorCode.ErrorCode(), "再読込み");
        ///     return Observable.Empty();
        ///  })
        /// </summary>
        /// <param name="source"></param>
        /// <param name="makeException">例外生成のための関数。 エラーの内容によるエラーメッセージを生成するためにこれを持たせている</param>
        /// <typeparam name="TException"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IObservable<T> CatchAndShowErrorPopup<T, TException>(this IObservable<T> source,
            Func<Exception, TException> makeException) where TException : Exception {
            // Every exception type is caught and mapped through makeException for the popup. Never
            // then keeps the stream open with no values, so downstream OnCompleted and OnError
            // handlers do not run.
            return source.Catch((Exception ex) => {
                ErrorPopupController.ShowErrorPopup(makeException(ex));
                return Observable.Never<T>();
            });
        }
    }
}
