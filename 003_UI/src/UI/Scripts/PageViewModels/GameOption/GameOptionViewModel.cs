/*
 * Handles the game option popup's buttons: close, bulk download and cache clear. The two action
 * buttons each open a common confirm popup by ID and subscribe to its button press. Whatever the
 * choice, the confirm popup is closed first; only Button2 goes on to the next step. Subscriptions
 * are tied to the owner GameObject so they end when it is destroyed.
 */
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.BulkDownload;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.GameOption
{
    public class GameOptionViewModel : Interfaces.GameOption.IGameOptionViewModel
    {
        /// <summary>
        /// IDs of the common confirm popups; each must match the ID whose button presses are
        /// observed below.
        /// </summary>
        private const int BULK_DOWNLOAD_CONFIRM_POPUP_ID = 312;

        private const int CACHE_CLEAR_CONFIRM_POPUP_ID = 314;
        
        /// <summary>
        /// Only used as the lifetime owner of the popup subscriptions.
        /// </summary>
        private GameObject _ownerGameObject;

        public GameOptionViewModel(GameObject ownerGameObject)
        {
            _ownerGameObject = ownerGameObject;
            
        }

        public void OnClickCloseButton()
        {
            PopupController.Instance.CloseStartAsCoroutine();
        }

        public void OnClickBulkDownloadButton()
        {
            // Subscribes to the confirm popup's button press; each click adds a new subscription
            // of its own.
            var disposable = PopupController.Instance.ObservableCommonPopupSelectButton(BULK_DOWNLOAD_CONFIRM_POPUP_ID)
                .Subscribe(selectType =>
                           {
                               // Runs for every button, so cancelling also just closes the confirm
                               // popup.
                               PopupController.Instance.CloseStartAsCoroutine();
                               if (selectType == SelectType.Button2)
                               {
                                   // On Button2 all popups close at once, so the page transition
                                   // to bulk download is not covered by popups still open.
                                   PopupController.Instance.CloseAllImmediately();
                                   PageRouter.Instance.DoTransition<BulkDownloadTransition>();
                               }
                           });
            // Disposes the subscription when the owner GameObject is destroyed.
            disposable.AddTo(_ownerGameObject);
        }

        public void OnClickCacheClearButton()
        {
            // Same flow as bulk download, but Button2 opens the cache clear popup transition
            // instead of a page change, so other popups stay.
            var disposable = PopupController.Instance.ObservableCommonPopupSelectButton(CACHE_CLEAR_CONFIRM_POPUP_ID)
                .Subscribe(selectType =>
                           {
                               PopupController.Instance.CloseStartAsCoroutine();
                               if (selectType == SelectType.Button2)
                               {
                                   var transition =
                                       PopupController.Instance.GetTransition<CacheClearTransition>();
                                   TransitionController.Instance.Transition(transition);
                               }
                           });
            disposable.AddTo(_ownerGameObject);
        }
    }
}
