/*
 * Shows the contact-kind menu with four category buttons and a close button. Bind subscribes each
 * button directly to the matching view model method, with no reactive property or Start step, so
 * each Bind call adds another set of subscriptions. Only the opinion button also closes all popups
 * and transitions pages. The close button closes through the controller's single-close call.
 */
using System.Collections;
using UI.Scripts.Interfaces.Contact;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Contact
{
    /// <summary>
    /// この画面は宝石店の談俺伊図のShop(ガシャ)の質問アイコンから遷移する
    /// </summary>
    public class KindSelectView : Parts.Popup
    {
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        //***** SerializeField ********************************

        [SerializeField]
        [Header("アニメーション")]
        private Animator _popupAnimation;

        [SerializeField]
        [Header("宝星石についてボタン")]
        private Button _aboutMainCurrencyButton;
        
        [SerializeField]
        [Header("不具合報告ボタン")]
        private Button _bugReportButton;
        
        [SerializeField]
        [Header("ご質問ボタン")]
        private Button _questionButton;
        
        [SerializeField]
        [Header("ご意見・ご要望ボタン")]
        private Button _opinionDemandButton;
        
        [SerializeField]
        [Header("アプリバージョン用")]
        private GameObject _appVersion;

        /// <summary>
        /// Used only by the opinion button's transition.
        /// </summary>
        [SerializeField]
        [Header("マイページ遷移用")]
        private PageTransition _transition;
        
        [SerializeField]
        [Header("閉じるボタン")]
        private Button _closeButton;

        //*****************************************************

        public void Bind(IKindSelectViewModel viewModel)
        {
            // This button and the next two only notify the view model; any navigation they cause
            // is left to it.
            _aboutMainCurrencyButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickAboutMainCurrencyButton();
            }).AddTo(this);
            
            _bugReportButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickBugReportButton();
            }).AddTo(this);
            
            _questionButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickQuestionButton();
            }).AddTo(this);
            
            _opinionDemandButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickOpinionDemandButton();

                // After the view model is notified, every popup closes and the page moves to the
                // transition target.
                PopupController.Instance.CloseAllStartAsCoroutine();
                SingletonMonoBehaviour<TransitionController>.Instance.Transition(_transition);
            }).AddTo(this);
            
            _closeButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                // Closes through the single-close call rather than closing all popups.
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(this);
        }

        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            // Active before the animation so the opening is visible; Close reverses this order.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);

        }
    }
}
