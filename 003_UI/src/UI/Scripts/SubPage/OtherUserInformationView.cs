/*
 * Popup with another player's profile: basic data, arena and guild sections, a character image,
 * and buttons for party info, chat and friend actions. Bind stores the view model, loads the
 * character image, wires the buttons and passes sub view models to the three child views. Start
 * separately wires the close button and clears the popup filter colour. Friend buttons are shown
 * or hidden from the view model's FriendButtonState stream, and each click goes to the matching
 * view model method. Party info opens a further popup, while chat does a page transition.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage {
    public class OtherUserInformationView : Parts.Popup {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        private Animator _popupAnimation;

        [SerializeField]
        private Button _closeButton;

        [SerializeField]
        private OtherUserBasicDataView _otherUserBasicDataView;

        [SerializeField]
        private OtherUserArenaInformationView _otherUserArenaInformationView;

        [SerializeField]
        private OtherUserGuildInformationView _otherUserGuildInformationView;

        [SerializeField]
        private Image _pageInnerCharaImage;

        [SerializeField]
        private Button _partyInformationButton;

        [SerializeField]
        private Button _startChatButton;

        [SerializeField]
        private Button _putInBlackListButton;

        [SerializeField]
        private Button _removeBlackListButton;

        [SerializeField]
        private Button _friendRequestButton;

        [SerializeField]
        private Button _friendRemoveButton;

        [SerializeField]
        private Button _friendRequestCancelButton;

        [SerializeField]
        private Button _friendApprivalButton;

        private IOtherUserInformationViewModel _viewModel;
        /// <summary>
        /// All four components are zero, so the filter colour set in Start is fully transparent
        /// black.
        /// </summary>
        private readonly Color _popupColor = new Color (0f, 0f, 0f, 0f);

        public override IEnumerator Open (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close (){
            yield return _popupAnimation.PlayAsync (POPUP_ANIMATION_CLOSE);
            gameObject.SetActive (false);
        }

        private IObservable<Unit> OnClickCloseButton (){
            return _closeButton.OnClickAsObservable ();
        }

        void Start () {
            OnClickCloseButton ()
                .Subscribe (_ => UniRx.Observable.FromCoroutine (PopupController.Instance.Close).Subscribe ().AddTo (this))
                .AddTo (this);
            // Runs once when this component first starts and makes the popup filter behind it
            // transparent.
            PopupController.Instance.ChangeFilterColor (_popupColor);
        }

        public void Bind(IOtherUserInformationViewModel viewModel){
            // Must be stored first, because LoadPageInnerCharaImage and the later bind helpers
            // read _viewModel rather than the parameter.
            _viewModel = viewModel;
            LoadPageInnerCharaImage ();
            _partyInformationButton.OnClickAsObservable ().Subscribe (_ => {
                // The party popup is bound to the other user's ID before it opens, and the view
                // model is notified after OpenPopup has been started.
                PartyInformationTransition partyInformationTransition = PopupController.Instance.GetTransition<PartyInformationTransition>();
                partyInformationTransition.Bind (viewModel.OtherGameUserID);
                StartCoroutine (PopupController.Instance.OpenPopup (partyInformationTransition));
                _viewModel.OnClickPartyInformationButton ();
            }).AddTo (this);

            _startChatButton.OnClickAsObservable ().Subscribe (_ => OnClickStartChatButton ()).AddTo (this);

            BindToBlackList ();
            BindToFriend ();
            _otherUserBasicDataView.Bind (_viewModel.OtherUserBasicDataViewModel);
            _otherUserArenaInformationView.Bind (_viewModel.OtherUserArenaInformationViewModel);
            _otherUserGuildInformationView.Bind (_viewModel.OtherUserGuildInformationViewModel);
        }

        private void OnClickStartChatButton(){
            ChatListTransition chatListTransition = PopupController.Instance.GetTransition<ChatListTransition> ();
            // Chat goes through TransitionController as a page transition rather than opening
            // another popup, with the list set to the user type and the other player's ID.
            chatListTransition.Bind (ChatListPartsType.USER, _viewModel.OtherGameUserID);
            TransitionController.Instance.Transition (chatListTransition);
        }

        private void LoadPageInnerCharaImage(){
            // On success the sprite is set and the image shown. On failure the error is logged
            // under the AssetBundle tag and the image is hidden instead of being left empty.
            CharacterImageLoader.Load (_viewModel.OtherUserBasicDataViewModel.CharacterResourceID)
                .Subscribe (
                    sprite => {
                        _pageInnerCharaImage.sprite = sprite;
                        _pageInnerCharaImage.gameObject.SetActive (true);
                    },
                    ex => {
                        Debug.unityLogger.LogError ("AssetBundle", "[PageInnerCharaImage]" + ex.Message);
                        _pageInnerCharaImage.gameObject.SetActive (false);
                    }
                ).AddTo (this);
        }

        private void BindToBlackList(){
            BindToBlackListButton ();
        }

        private void BindToBlackListButton(){
        }

        private void BindToFriend(){
            _viewModel.FriendButtonState
                .Subscribe (state => {
                    _friendRequestButton.gameObject.SetActive (state == OtherUserFriendState.FriendRequest);
                    _friendRemoveButton.gameObject.SetActive (state == OtherUserFriendState.FriendRemove);
                    _friendRequestCancelButton.gameObject.SetActive (state == OtherUserFriendState.FriendRequestCancel);
                    _friendApprivalButton.gameObject.SetActive (state == OtherUserFriendState.FriendApproval);
                })
                .AddTo (this);
            // Read once at bind time: the request button is disabled when either the friend count
            // or the request count is at its maximum, and this code never updates it afterwards.
            _friendRequestButton.interactable = !_viewModel.IsFriendMaxCount && !_viewModel.IsFriendRequestMaxCount;
            BindToFriendButton ();
        }

        private void BindToFriendButton(){
            // Each click goes straight to the view model: the remove button calls
            // OnClickFriendReleaseButton and the approval button calls
            // OnClickFriendApprivalButton.
            _friendRequestButton.OnClickAsObservable ()
                .Subscribe (_ => _viewModel.OnClickFriendRequestButton ()).AddTo (this);
            _friendRemoveButton.OnClickAsObservable ()
                .Subscribe (_ => _viewModel.OnClickFriendReleaseButton ()).AddTo (this);
            _friendApprivalButton.OnClickAsObservable ()
                .Subscribe (_ => _viewModel.OnClickFriendApprivalButton ()).AddTo (this);
            _friendRequestCancelButton.OnClickAsObservable ()
                .Subscribe (_ => _viewModel.OnClickCancelFriendRequestButton ()).AddTo (this);
        }
    }
}
