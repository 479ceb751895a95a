/*
 * Runs the title screen's first-entry sequence as one observable chain. It shows a fatal popup and
 * quits when the TellMe domain lookup failed, then shows a one-time sound confirmation popup on
 * web, native and editor builds. It then waits until no error popup is open, and finally closes
 * every popup and moves to the download page. PlayStartAnimation is true when any of these popups
 * is, or will be, on screen.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Interfaces.Top;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using Program.Scripts.Components.Communication.TellMeDomain;

namespace UI.Scripts.PageViewModels.Top
{
    /// <summary>
    /// タイトル画面にアクセスして、最初の表示時の挙動を制御します。
    /// </summary>
    public class TitleInitialActivationViewModel : ITitleInitialActivationViewModel
    {
        const string INITIAL_ACTIVATION_KEY = "InitialActivation";
        private const int SOUND_PLAY_CONFIRMATION_POPUP_ID = 9;
        const int TELLMEDOMAIN_ERROR_POPUP_ID = 10;
        public TitleInitialActivationViewModel()
        {
            // Each step starts only after the previous one emits, so the popups appear one at a
            // time in this order; being built from ReturnUnit, the chain does nothing until it is
            // subscribed.
            OnPageEnter = new PageEnterViewModel(Observable.ReturnUnit()
                .SelectMany(_ => ReportTellMeDomainError())
                // サウンド確認ポップアップ
                .SelectMany(_ => DisplaySoundPopup())
                .SelectMany(_ => AwaitErrorPopup())
                .Do(_ => OnEndPage()));

            // ポップアップ表示されているかどうか
            PlayStartAnimation = IsNeedDisplayTellMeDomainPopup || ShouldDisplaySoundPopup ||
                                 ErrorPopupController.PopupState == ErrorPopupController.ErrorPopupState.Opened;
        }

        public IPageEnterViewModel OnPageEnter { get; private set; }

        /// <summary>
        /// Computed once in the constructor, so it reflects the popup conditions at that moment and
        /// does not change when the sound flag is saved later.
        /// </summary>
        public bool PlayStartAnimation { get; private set; }
        
        // TellMeDomain取得失敗してるか
        private bool IsNeedDisplayTellMeDomainPopup => DomainResolver.IsTellMeDomainError;

        private bool ShouldDisplaySoundPopup
        {
            get
            {
                // The value defaults to 0 until SaveSoundPopupDisplayInfo stores 1, so a first web
                // visit shows the popup and the next one does not, while Google Play and App Store
                // builds never show it.
                int isInitialActivation = PlayerPrefs.GetInt(INITIAL_ACTIVATION_KEY, 0);
                bool isWebOrWindows = ConfigProvider.Platform.IsTorvatraWeb() ||
                                      ConfigProvider.Platform.IsTorvatraNative() || ConfigProvider.Platform.IsEditor();
                if (isWebOrWindows && isInitialActivation < 1)
                {
                    return true;
                }

                return false;
            }
        }

        private IObservable<Unit> DisplaySoundPopup()
        {
            if (ShouldDisplaySoundPopup == false)
            {
                return Observable.ReturnUnit();
            }

            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(SOUND_PLAY_CONFIRMATION_POPUP_ID)
                .Do(_ => SaveSoundPopupDisplayInfo()).AsUnitObservable();
        }

        private IObservable<Unit> ReportTellMeDomainError()
        {
            if (IsNeedDisplayTellMeDomainPopup == false)
            {
                return Observable.ReturnUnit();
            }

            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(TELLMEDOMAIN_ERROR_POPUP_ID)
                .Do( _ => Application.Quit()).AsUnitObservable();
        }

        private IObservable<Unit> AwaitErrorPopup()
        {
            // The state replays its current value, so this passes at once unless an error popup is
            // up; only the first Closed moves the page on.
            return ErrorPopupController.OnPopupStateChanged
                .Where(popupState => popupState == ErrorPopupController.ErrorPopupState.Closed)
                .Take(1)
                .AsUnitObservable();
        }

        private void SaveSoundPopupDisplayInfo()
        {
            PlayerPrefs.SetInt(INITIAL_ACTIVATION_KEY, 1);
            // Save writes the flag to disk at once instead of waiting for a normal exit, so a
            // crash right after the popup does not bring it back.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// このページの役目が終わるので、撤収してDownloadPageへ引き継ぎます。
        /// </summary>
        private void OnEndPage()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
            PageRouter.Instance.DoTransition<DownloadTransition>(true);
        }
    }
}
