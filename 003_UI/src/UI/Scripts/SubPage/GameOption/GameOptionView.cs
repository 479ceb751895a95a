/*
 * Shows the game option popup, with close, bulk download and cache clear buttons, and passes each
 * click on to a view model supplied through Bind. The view model is held in a reactive property.
 * Start subscribes to it, and Initialize runs for each non-null value to wire the buttons and hide
 * the node group that does not match the current platform. Open and Close play the popup
 * animations and switch the object's active state around them.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.GameOption;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.GameOption
{
    public class GameOptionView : UI.Scripts.Parts.Popup
    {
        [SerializeField, Header("ポップアップAnimator")] private Animator _popupAnimator;
        [SerializeField, Header("閉じるButton")] private Button _closeButton;
        [SerializeField, Header("一括ダウンロードButton")] private Button _bulkDownloadButton;
        [SerializeField, Header("キャッシュクリアButton")] private Button _cacheClearButton;
        [SerializeField, Header("アプリ版の表示内容")] private GameObject _appGroupNode;
        [SerializeField, Header("WebGL版の表示内容")] private GameObject _wegGlGroupNode;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// Holding the view model in a ReactiveProperty lets Bind be called before or after Start,
        /// because the subscription made in Start receives the current value as soon as it
        /// subscribes.
        /// </summary>
        private readonly ReactiveProperty<IGameOptionViewModel> _viewModel = new ReactiveProperty<IGameOptionViewModel>();

        public void Bind(IGameOptionViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        private void Initialize(IGameOptionViewModel viewModel)
        {
            // Each button forwards its click to the view model captured here, so the handlers act
            // on the view model that triggered this Initialize call.
            _closeButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickCloseButton())
                .AddTo(this);

            _bulkDownloadButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickBulkDownloadButton())
                .AddTo(this);

            _cacheClearButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickCacheClearButton())
                .AddTo(this);

            setBulkDownloadButton();
        }


        /// <summary>
        /// Web and Editor platforms hide the app-only node, and native and store platforms hide the
        /// WebGL node. A platform type that matches no case leaves both groups as they are.
        /// </summary>
        private void setBulkDownloadButton()
        {
            var viewType = ConfigProvider.Platform.GetPlatformType();

            switch (viewType)
            {
                case PlatformType.TORVATRAWeb:
                case PlatformType.Editor:
                    _appGroupNode.SetActive(false);
                    break;
                case PlatformType.TORVATRANative:
                case PlatformType.GooglePlay:
                case PlatformType.AppStore:
                    _wegGlGroupNode.SetActive(false);
                    break;
            }
        }

        public override IEnumerator Open()
        {
            // The object is activated before the open animation so the Animator on it can play.
            gameObject.SetActive(true);
            yield return _popupAnimator.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimator.PlayAsync(POPUP_ANIMATION_CLOSE);
            // Deactivation comes after the close animation, so the popup stays visible while that
            // animation runs.
            gameObject.SetActive(false);
        }

        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
