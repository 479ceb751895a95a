/*
 * "Other" menu popup. It wires a close button and nine navigation buttons (profile, item, library,
 * episode reading, config, game option, data linkage, help and inquiry) straight to view-model
 * handlers, without first closing popups. Bind stores the view model in a reactive property. Start
 * passes each non-null value to Initialize, decides whether the inquiry button is shown, and arms
 * a one-shot background tap that closes the popup. Awake hides the GameObject until Open activates
 * it and plays the open animation.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.MyPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage {
    public class IndexOther : Parts.Popup {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _profileButton;
        [SerializeField] private Button _itemButton;
        [SerializeField] private Button _libraryButton;
        [SerializeField] private Button _episodeReadingButton;
        [SerializeField] private Button _configButton;
        [SerializeField] private Button _gameOptionButton;
        [SerializeField] private Button _dataLinkageButton;
        [SerializeField] private Button _helpButton;
        [SerializeField] private Button _inquiryButton;
        [SerializeField] private Button _closeButton;
        [SerializeField] private GameObject _clickNode;
        readonly ReactiveProperty<IIndexOtherViewModel> _viewModel = new ReactiveProperty<IIndexOtherViewModel>();

        IDisposable _screenTouchDisposable;

        public void Bind(IIndexOtherViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Runs once for each distinct non-null view model assigned. The close button is wired here
        /// and not in Start, so it does nothing until a view model is bound.
        /// </summary>
        void Initialize(IIndexOtherViewModel viewModel) {
            // The close button closes only this popup through PopupController, while the other
            // buttons leave closing to their handlers.
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);
            _profileButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickProfile(); }).AddTo(this);
            _itemButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickItem(); }).AddTo(this);
            _libraryButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickLibrary(); }).AddTo(this);
            _episodeReadingButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickEpisodeReading(); })
                .AddTo(this);
            _configButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickConfig(); }).AddTo(this);
            _gameOptionButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickGameOption(); })
                .AddTo(this);
            _dataLinkageButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickDataLinkage(); })
                .AddTo(this);
            _helpButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickHelp(); }).AddTo(this);
            _inquiryButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickInquiry(); }).AddTo(this);
        }

        public override IEnumerator Open() {
            // The object is activated first, since an inactive Animator cannot play the animation.
            gameObject.SetActive(true);

            yield return _openCloseAnimator.PlayAsync("SubPageIndexOther_Open");
        }

        public override IEnumerator Close() {
            yield return _openCloseAnimator.PlayAsync("SubPageIndexOther_Close");
            gameObject.SetActive(false);
        }

        private void Awake() {
            gameObject.SetActive(false);
        }

        private void Start() {
            // Binding before or after Start both work, because ReactiveProperty replays its
            // current value when subscribed to.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);

            var platformConfig = ConfigProvider.Platform;
            // The inquiry button is shown only when the platform config reports an App Store or
            // Google Play build. This check runs once, in Start.
            _inquiryButton.gameObject.SetActive(platformConfig.IsAppStore() || platformConfig.IsGooglePlay());

            if (_screenTouchDisposable != null) {
                _screenTouchDisposable.Dispose();
            }
            // The trigger component is added at runtime. First() takes only the first click on
            // _clickNode, so a background tap closes the popup one time.
            var trigger = _clickNode.AddComponent<ObservableEventTrigger>();
            _screenTouchDisposable =
                trigger.OnPointerClickAsObservable().First().Subscribe(
                    _ => {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(this);
        }
    }
}
