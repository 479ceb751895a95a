/*
 * Friend-menu popup that does not handle its own navigation buttons. Instead it exposes click
 * streams for the close button and the four friend buttons, and whoever owns the popup decides
 * what each one does. From the bound view model it takes two bool streams, which show or hide a
 * notice icon on the main and approval buttons. Start arms a one-shot background tap that closes
 * the popup and subscribes to the view model. Awake hides the GameObject until Open activates it.
 */
using System;
using System.Collections;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage {
    public class IndexFriend : Parts.Popup {
        [SerializeField] private Animator _openCloseAnimator;
        [SerializeField] private Button _closeButton;
        [SerializeField] private Button _friendMainButton;
        [SerializeField] private Button _friendSearchButton;
        [SerializeField] private Button _friendRequestButton;
        [SerializeField] private Button _friendApprovalButton;
        [SerializeField] private GameObject _clickNode;
        /// <summary>
        /// Holds the bound view model; Start reacts to each non-null value assigned to it.
        /// </summary>
        readonly ReactiveProperty<IIndexFriendViewModel> _viewModel = new ReactiveProperty<IIndexFriendViewModel>();

        IDisposable _screenTouchDisposable;

        /// <summary>
        /// Nothing in this class subscribes to the close button, so it only closes the popup if a
        /// caller handles this stream.
        /// </summary>
        public IObservable<Unit> OnClickCloseAsObservable() {
            return _closeButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickFriendMainAsObservable() {
            return _friendMainButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickFriendSearchAsObservable() {
            return _friendSearchButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickFriendRequestAsObservable() {
            return _friendRequestButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickFriendApprovalAsObservable() {
            return _friendApprovalButton.OnClickAsObservable();
        }

        public override IEnumerator Open() {
            gameObject.SetActive(true);

            // The object is activated first because an inactive Animator does not play.
            yield return _openCloseAnimator.PlayAsync("SubPageIndexFriend_Open");
        }

        public override IEnumerator Close() {
            yield return _openCloseAnimator.PlayAsync("SubPageIndexFriend_Close");
            gameObject.SetActive(false);
        }

        public void Bind(IIndexFriendViewModel viewModel) {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Reads _viewModel.Value directly. Initialaize is only reached through the non-null filter
        /// in Start, so the value is set here. Each view model that arrives adds its own pair of
        /// icon subscriptions.
        /// </summary>
        void Initialaize() {
            ObserveButtonChange(_viewModel.Value.ExistsReceivableCheerObservable, _friendMainButton.gameObject);
            ObserveButtonChange(_viewModel.Value.FriendRequestIsCommingObservable, _friendApprovalButton.gameObject);
        }

        private void Awake() {
            gameObject.SetActive(false);
        }

        private void Start() {
            if (_screenTouchDisposable != null) {
                _screenTouchDisposable.Dispose();
            }
            // First() completes after one click on _clickNode, so the background tap closes the
            // popup only once for this subscription.
            var trigger = _clickNode.AddComponent<ObservableEventTrigger>();
            _screenTouchDisposable =
                trigger.OnPointerClickAsObservable().First().Subscribe(
                    _ => {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(this);

            // ReactiveProperty replays its current value, so a view model bound before Start still
            // initializes.
            _viewModel.Where(x => x != null).Subscribe(_ => { Initialaize(); }).AddTo(this);
        }

        void ObserveButtonChange(IObservable<bool> onReceivablePresent, GameObject button) {
            // Each bool from the stream turns the icon on (true) or off (false). The subscription
            // ends when this GameObject is destroyed.
            onReceivablePresent.Subscribe(iconEnabled => {
                ShowButtonIcon(iconEnabled, button);
            }).AddTo(this);
        }

        void ShowButtonIcon(bool iconEnabled, GameObject button) {
            // Expects a NoticeIconView on the button's own GameObject.
            var noticeIconView = button.GetComponent<NoticeIconView>();
            if (iconEnabled) {
                noticeIconView.NoticeIconEnable();
            } else {
                noticeIconView.NoticeIconDisable();
            }
        }
    }
}
