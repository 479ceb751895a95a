/*
 * Equipment-menu popup. Bind stores a view model in a reactive property, and Start passes each
 * non-null value to Initialaize. Initialaize wires the list, sale, enhance and set buttons so that
 * each one calls PopupController.CloseAllStartAsCoroutine and then its view-model handler. It also
 * arms a one-shot tap on _clickNode that closes the popup. The close button is wired in Start and
 * closes only this popup. Awake hides the GameObject until Open activates it and plays the open
 * animation.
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
    public class IndexEquip : Parts.Popup {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _listButton;
        [SerializeField] private Button _enhanceButton;
        [SerializeField] private Button _setButton;
        [SerializeField] private Button _saleButton;
        [SerializeField] private GameObject _clickNode;
        readonly ReactiveProperty<IIndexEquipViewModel>
            _viewModel = new ReactiveProperty<IIndexEquipViewModel>();

        IDisposable _screenTouchDisposable;

        public void Bind(IIndexEquipViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        public override IEnumerator Open() {
            // The object is activated before the animation, since an inactive Animator does not
            // play.
            gameObject.SetActive(true);

            yield return _openCloseAnimator.PlayAsync("SubPageIndexEquip_Open");
        }

        public override IEnumerator Close() {
            yield return _openCloseAnimator.PlayAsync("SubPageIndexEquip_Close");

            // A destroyed component compares equal to null under Unity's equality, so deactivation
            // is skipped if the popup was destroyed during the animation.
            if (this != null) {
                gameObject.SetActive(false);
            }
        }

        private void Awake() {
            gameObject.SetActive(false);
        }

        private void Initialaize(IIndexEquipViewModel viewModel) {
            _listButton.OnClickAsObservable().Subscribe(_ => {
                // The handler is called right after the close request returns, with no wait on its
                // result.
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickListButton();
            }).AddTo(this);
            _saleButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickUnitSaleButton();
            }).AddTo(this);
            _enhanceButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickEnhanceButton();
            }).AddTo(this);
            _setButton.OnClickAsObservable().Subscribe(_ => {
                PopupController.Instance.CloseAllStartAsCoroutine();
                viewModel.OnClickSetButton();
            }).AddTo(this);

            // Any earlier tap subscription is disposed before this field is given a new one.
            if (_screenTouchDisposable != null) {
                _screenTouchDisposable.Dispose();
            }
            var trigger = _clickNode.AddComponent<ObservableEventTrigger>();
            _screenTouchDisposable =
                trigger.OnPointerClickAsObservable().First().Subscribe(
                    _ => {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(this);
        }

        private void Start() {
            // Null view models are filtered out here.
            _viewModel.Where(x => x != null).Subscribe(Initialaize).AddTo(this);
            _closeButton.OnClickAsObservable().Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);
        }
    }
}
