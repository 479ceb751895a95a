/*
 * Character-menu popup that sends each of six menu buttons to its own view-model handler, after
 * first calling PopupController.CloseAllStartAsCoroutine. Bind puts a view model into a reactive
 * property. Start subscribes to that property, so a view model bound either before or after Start
 * reaches Initialaize. Initialaize wires the buttons and a one-shot background tap that closes the
 * popup. Open and Close switch the GameObject on and off around the open and close animations, and
 * Awake keeps it hidden until it is first opened.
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
    public class IndexChara : Parts.Popup {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _closeButton;
        [SerializeField] private ButtonController _characterPartyButton;
        [SerializeField] private ButtonController _characterListButton;
        [SerializeField] private ButtonController _characterSellButton;
        [SerializeField] private ButtonController _characterEnhanceButton;
        [SerializeField] private ButtonController _characterEvolutionButton;
        [SerializeField] private ButtonController _characterBreakLimitButton;
        [SerializeField] private GameObject _clickNode;

        /// <summary>
        /// ReactiveProperty gives its current value to each new subscriber. By default it skips an
        /// assignment equal to the value it already holds, so binding the same instance again does
        /// not run Initialaize again.
        /// </summary>
        readonly ReactiveProperty<IIndexCharaViewModel>
            _viewModel = new ReactiveProperty<IIndexCharaViewModel>();

        IDisposable _screenTouchDisposable;

        public void Bind(IIndexCharaViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        public override IEnumerator Open() {
            // The GameObject is activated first because an Animator on an inactive GameObject does
            // not play.
            gameObject.SetActive(true);

            yield return _openCloseAnimator.PlayAsync("SubPageIndexChara_Open");
        }

        public override IEnumerator Close() {
            yield return _openCloseAnimator.PlayAsync("SubPageIndexChara_Close");

            // With Unity's overloaded equality, a destroyed component compares equal to null. This
            // check skips deactivation if the popup was destroyed while the close animation
            // played.
            if (this != null) {
                gameObject.SetActive(false);
            }
        }

        private void Awake() {
            gameObject.SetActive(false);
        }

        private void Initialaize(IIndexCharaViewModel viewModel) {
            _characterListButton.OnClickAsObservable().Subscribe(_ => {
                // Nothing waits on CloseAllStartAsCoroutine, so the view-model handler runs as
                // soon as that call returns. Every button below follows the same order.
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickListButton();
            }).AddTo(this);
            _characterPartyButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickPartyButton();
            }).AddTo(this);
            _characterSellButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickUnitSaleButton();
            }).AddTo(this);
            _characterEnhanceButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickEnhanceButton();
            }).AddTo(this);
            _characterEvolutionButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickEvolutionButton();
            }).AddTo(this);
            _characterBreakLimitButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickBreakLimitButton();
            }).AddTo(this);

            if (_screenTouchDisposable != null) {
                _screenTouchDisposable.Dispose();
            }
            // The trigger is added at runtime. First() passes only the first click on _clickNode
            // and then completes, so one background tap closes the popup once for this
            // subscription.
            var trigger = _clickNode.AddComponent<ObservableEventTrigger>();
            _screenTouchDisposable =
                trigger.OnPointerClickAsObservable().First().Subscribe(
                    _ => {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(this);
        }

        private void Start() {
            // Where drops null, so Bind(null) never reaches Initialaize.
            _viewModel.Where(x => x != null).Subscribe(Initialaize).AddTo(this);
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);
        }
    }
}
