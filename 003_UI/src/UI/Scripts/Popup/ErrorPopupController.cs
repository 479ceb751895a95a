/*
 * Turns exceptions into error popups. Each public ShowErrorPopup overload first runs a shared
 * guard that logs, refuses to open a second popup while one is Opened, and stops any loading. It
 * then chooses, by exception kind, HTTP status and current scene, between a close-only connection
 * popup, a popup that restarts the game toward the title, and the maintenance page. A static
 * reactive state that other code can read or observe goes to Opened when a popup starts, passes
 * through Transitioning during a restart, and returns to Closed when a popup flow ends.
 */
using System;
using System.Net;
using Program.Scripts.Exceptions;
using UnityEngine;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Scene;
using UniRx;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Popup
{
    public static class ErrorPopupController
    {
        /// <summary>
        /// Opened blocks further error popups; Transitioning covers the span from the user's button
        /// press to the end of the restart transition.
        /// </summary>
        public enum ErrorPopupState
        {
            Closed,
            Opened,
            Transitioning
        }
        
        private const int COMMON_ERROR_POPUP_ID = 1003;

        private const int NETWORK_ERROR_POPUP_ID = 1004;
        
        private const int UNAUTHORIZED_TERMINAL_POPUP_ID = 1003;

        private const int NETWORK_ERROR_ONLY_CLOSE_POPUP_ID = 1008;

        /// <summary>
        /// {0} receives an HTTP status code or a generated error code.
        /// </summary>
        private const string ERROR_POPUP_BODY_FORMAT = "エラーが発生しました。\nタイトルへ戻ります。\nエラーコード：{0}";

        private const string MULTIPLE_LOGIN_ERROR_POPUP_BODY_FORMAT =
            "複数端末を起動してゲームをプレイすることはできません。\n\n１つの端末でゲームを起動してお楽しみください。";

        private static ReactiveProperty<ErrorPopupState> _popupState = new ReactiveProperty<ErrorPopupState>(ErrorPopupState.Closed);
        
        public static UniRx.IObservable<ErrorPopupState> OnPopupStateChanged => _popupState;

        public static ErrorPopupState PopupState => _popupState.Value;

        private static void OpenErrorPopupAndRedirectToTitle(int popupID)
        {
            // Waits for a button on the popup, marks Transitioning, restarts the game, then waits
            // for the router's transition to complete. FirstOrDefault takes only that first
            // completion, and the Where check sets Closed only if no other path changed the state
            // in between.
            PopupController.Instance
                .ObservableCommonPopupSelectButton(popupID)
                .Do(_ => _popupState.Value = ErrorPopupState.Transitioning)
                .Do(_ => SingletonMonoBehaviour<PageRouter>.Instance.RestartGame())
                .SelectMany(_ => SingletonMonoBehaviour<PageRouter>.Instance.OnTransitionCompleted)
                .FirstOrDefault()
                .Where(_ => _popupState.Value == ErrorPopupState.Transitioning)
                .Subscribe(_ => { _popupState.Value = ErrorPopupState.Closed; });
        }

        private static void OpenAndCloseErrorPopup(int popupID)
        {
            // Runs the open-and-close sequence for the popup and marks Closed when it emits; no
            // page transition follows.
            Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(popupID)
                .Subscribe(_ => _popupState.Value = ErrorPopupState.Closed);
        }

        private static void ShowUnauthorizedPopupReturnToTitlePage(int errorCode)
        {
            // The body text is written into the popup config before the popup with the same ID is
            // opened; for example, status 401 puts 401 after the error-code label.
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(COMMON_ERROR_POPUP_ID);
            popupInfo.Config.BodyText = string.Format(ERROR_POPUP_BODY_FORMAT, errorCode);
            OpenErrorPopupAndRedirectToTitle(COMMON_ERROR_POPUP_ID);
        }

        /// <summary>
        /// As written it returns false for every message, so the callers below never return early.
        /// </summary>
        private static bool SuppressPopupInGame(string message)
        {
            return false;
        }
        
        private static void ShowErrorPopupReturnToTitlePage(int errorCode)
        {
            string message = string.Format(ERROR_POPUP_BODY_FORMAT, errorCode);
            if (SuppressPopupInGame(message))
            {
                return;
            }
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(COMMON_ERROR_POPUP_ID);
            popupInfo.Config.BodyText = message;
            OpenErrorPopupAndRedirectToTitle(COMMON_ERROR_POPUP_ID);
        }

        private static void ShowMultipleLoginErrorPopupReturnToTitlePage()
        {
            if (SuppressPopupInGame(MULTIPLE_LOGIN_ERROR_POPUP_BODY_FORMAT))
            {
                return;
            }
            
            var popupInfo = PopupController.Instance.GetCommonPopupTransition(COMMON_ERROR_POPUP_ID);
            popupInfo.Config.BodyText = MULTIPLE_LOGIN_ERROR_POPUP_BODY_FORMAT;
            OpenErrorPopupAndRedirectToTitle(COMMON_ERROR_POPUP_ID);
        }

        private static void ShowErrorConnectionPopupOnlyClose()
        {
            OpenAndCloseErrorPopup(NETWORK_ERROR_ONLY_CLOSE_POPUP_ID);
        }

        /// <summary>
        /// Public entry for timeouts: it stops the popup close-all coroutine and hands the
        /// button-selection stream to the caller, and it leaves the shared state unchanged.
        /// </summary>
        public static UniRx.IObservable<SelectType> ShowTimeoutErrorPopup()
        {
            PopupController.Instance.StopCloseAllCoroutine();
            return PopupController.Instance.ObservableCommonPopupSelectButton(NETWORK_ERROR_POPUP_ID);
        }

        private static void StopLoading()
        {
            // Only a pending page transition is stopped, together with its loading display.
            var transition = SingletonMonoBehaviour<PageRouter>.Instance.NextPageTransition;
            if (transition != null)
            {
                SingletonMonoBehaviour<PageRouter>.Instance.StopTransition();
                transition.StopLoading();
            }

            //通信待ちをやめる
            LoadingShortTransition.SetDestroyable(true);
            LoadingShortTransition.EndLoading(null);
            PopupController.Instance.StopTransition();
            PopupController.Instance.StopCloseAllCoroutine();
        }
        
        /// <summary>
        /// Returns false, after logging, when a popup is already Opened, so an error that arrives
        /// while one is shown is dropped. Transitioning is not blocked, so an error during a
        /// restart can open a new popup. The state is set to Opened before StopLoading runs.
        /// </summary>
        private static bool ShowErrorPopupBase(Exception ex, int errorCode = 0)
        {
            var smartBeat = SmartBeat.SmartBeat.getSingleton();
            if (smartBeat != null)
            {
                Debug.LogErrorFormat("ShowErrorPopup, message:{0}, stacktrace:{1}", ex.Message,ex.StackTrace);
            }
            
            if (PopupState == ErrorPopupState.Opened)
            {
                return false;
            }
            
            _popupState.Value = ErrorPopupState.Opened;
            StopLoading();
            return true;
        }

        public static void ShowErrorPopup(UnityWebRequestErrorException ex, int errorCode = 0)
        {
            if (!ShowErrorPopupBase(ex, errorCode))
            {
                return;
            }

            // A 503 goes to the maintenance path before the chat and battle checks, so it takes
            // that path even in battle.
            if ((int) ex.StatusCode == (int) HttpStatusCode.ServiceUnavailable)
            {
                HandleHttpStatusCode(ex.StatusCode);
                return;
            }
            
            // Chat errors, and any error in the battle scene, get the close-only popup, which does
            // not return to the title.
            if (ex.IsChatError() || SceneDirector.InBattleScene())
            {
                ShowErrorConnectionPopupOnlyClose();
            }
            else
            {
                HandleHttpStatusCode(ex.StatusCode);
            }
        }

        /// <summary>
        /// インターネットの疎通がない際のエラー表示
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorCode"></param>
        public static void ShowErrorPopup(NetworkUnavailableException ex, int errorCode = 0)
        {
            if (!ShowErrorPopupBase(ex, errorCode))
            {
                return;
            }

            ShowErrorConnectionPopupOnlyClose();
        }

        /// <summary>
        /// 戦闘初期化に失敗した場合のエラー表示
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorCode"></param>
        public static void ShowErrorPopup(BattleInitializationException ex, int errorCode = 0)
        {
            if (!ShowErrorPopupBase(ex, errorCode))
            {
                return;
            }

            // A nonzero StatusCode is mapped through the HTTP switch; zero means there is no HTTP
            // status, so an error code is used instead.
            if (ex.StatusCode != 0)
            {
                HandleHttpStatusCode(ex.StatusCode);
            }
            else
            {
                // A positive errorCode argument is used as given; zero or a negative value makes
                // the code from the exception instead.
                var code = errorCode > 0 ? errorCode : MakeErrorCode(ex);
                ShowErrorPopupReturnToTitlePage(code);
            }
        }

        public static void ShowErrorPopup(ExtendedException ex, int errorCode = 0)
        {
            if (!ShowErrorPopupBase(ex, errorCode))
            {
                return;
            }

            // In battle the close-only popup is used even when a status code is present, so a 503
            // here does not reach the maintenance page.
            if (SceneDirector.InBattleScene())
            {
                ShowErrorConnectionPopupOnlyClose();
            }
            else if (ex.StatusCode != 0)
            {
                HandleHttpStatusCode(ex.StatusCode);
            }
            else
            {
                var code = errorCode > 0 ? errorCode : MakeErrorCode(ex);
                ShowErrorPopupReturnToTitlePage(code);
            }
        }

        /// <summary>
        /// C# picks the overload from the argument's compile-time type, so an ExtendedException
        /// held in an Exception variable lands here and skips status-code handling.
        /// </summary>
        public static void ShowErrorPopup(Exception ex, int errorCode = 0)
        {
            if (!ShowErrorPopupBase(ex, errorCode))
            {
                return;
            }

            if (SceneDirector.InBattleScene())
            {
                ShowErrorConnectionPopupOnlyClose();
            }
            else
            {
                var code = errorCode > 0 ? errorCode : MakeErrorCode(ex);
                ShowErrorPopupReturnToTitlePage(code);
            }
        }

        private static void HandleHttpStatusCode(HttpStatusCode code)
        {
            switch (code)
            {
                // Maintenance: stops every coroutine on the TransitionController and closes all
                // popups at once, then moves to the maintenance page.
                case HttpStatusCode.ServiceUnavailable:
                    //遷移中断
                    var transitionController = SingletonMonoBehaviour<TransitionController>.Instance;
                    transitionController.StopAllCoroutines();
                    PopupController.Instance.CloseAllImmediately();

                    //メンテナンス画面に遷移する
                    SingletonMonoBehaviour<PageRouter>.Instance.DoTransition<PageTransitions.Maintenance.MaintenanceTransition>(false);
                    break;

                case HttpStatusCode.Unauthorized:
                    // The status itself, 401, becomes the displayed error code.
                    ShowUnauthorizedPopupReturnToTitlePage((int) code);
                    break;

                case HttpStatusCode.Conflict:
                    ShowMultipleLoginErrorPopupReturnToTitlePage();
                    break;

                // These listed codes and every unlisted one share the default path, which shows
                // the numeric status, for example 500.
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.HttpVersionNotSupported:
                case HttpStatusCode.PreconditionFailed:
                default:
                    ShowErrorPopupReturnToTitlePage((int) code);

                    break;
            }
        }

        /// <summary>
        /// XORs the hash of the exception type name, the hash of its message, and the hash of only
        /// the first character of its stack trace, using 0 when the trace is null or empty. The
        /// result can be zero or negative, and callers show it as is.
        /// </summary>
        private static int MakeErrorCode(Exception ex)
        {
            var typeName = ex.GetType().Name.GetHashCode();
            var message = ex.Message.GetHashCode();
            var st = ex.StackTrace.IsNullOrEmpty() ? 0 : ex.StackTrace[0].GetHashCode();
            return typeName ^ message ^ st;
        }
    }
}
