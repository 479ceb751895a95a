/*
 * Shows the list of friend applicants awaiting approval, with the friend count, the applicant
 * count, and bulk approve and bulk decline buttons. Bind stores the view model, fills the header
 * and count texts, decides which bulk buttons are usable, builds the card list, wires both buttons
 * to the stored view model, and finally calls OtherUserTransitionViewModel with the optional user
 * ID. UpdateList later redraws the list, the button states and the counts from a given view model,
 * and asks it to refresh the notification once the list is empty. Start loads and plays the my
 * page BGM on its own.
 */
using System.Collections.Generic;
using Program.Scripts;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.View
{
    /// <summary>
    /// フレンド承認の一覧画面を制御するview
    /// </summary>
    public class FriendApprovalView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_NAME = "フレンド承認";
        private const int FRIEND_MAX_COUNT = 50;

        [SerializeField]
        private NodeFactory _categoryPlateFriendMainPartsNode;

        [SerializeField]
        private Button _friendMainButton;

        [SerializeField]
        private Button _friendSerchButton;

        [SerializeField]
        private Button _friendRequestButton;

        [SerializeField]
        private Button _blackListButton; // 現状は使わない

        [SerializeField]
        private Button _bulkApprovalButton; // 一括承認ボタン

        [SerializeField]
        private Button _bulkCancelButton; // 一括おことわりボタン

        [SerializeField]
        private Text _friendCountTextView;

        [SerializeField]
        private Text _friendApprovalTextView;

        [SerializeField]
        private NodeFactory _slideListView;

        [SerializeField]
        private NodeFactory _chatButton;

        [SerializeField]
        private Text _nothingTextView; // なにもありませんテキスト

        /// <summary>
        /// Set by Bind and read by the title texts and the click handlers. UpdateList does not
        /// replace it, so button clicks keep going to the view model that was passed to Bind.
        /// </summary>
        private IFriendApprovalViewModel _friendApprovalViewModel;

        public void Bind(IFriendApprovalViewModel friendApprovalViewModel, ID otherGameUserID = null)
        {
            _friendApprovalViewModel = friendApprovalViewModel;

            BindHeaderViews();

            SetListTitleGroup();

            // Bulk approve needs at least one card and a true result from the applicant
            // component's CanApproval, while bulk decline needs only a card. For example, 3 cards
            // with CanApproval false leave approve disabled and decline enabled.
            _bulkApprovalButton.interactable = _friendApprovalViewModel.FriendListCardFriendApprivalViewModels.Count > 0 &&
                FriendApplicantComponent.GetInstance().CanApproval();
            _bulkCancelButton.interactable = _friendApprovalViewModel.FriendListCardFriendApprivalViewModels.Count > 0;
            CreateSlideList(friendApprovalViewModel.FriendListCardFriendApprivalViewModels);

            BindPushButtonFunction();

            // Runs last, after the list and buttons are set up, and passes the optional user ID
            // (null when omitted) with the FriendApproval transition type.
            OtherUserTransitionViewModel.ShowOtherUserInfoPage(otherGameUserID, BattlePvpAfterTransitionType.FriendApproval);
        }

        private void BindHeaderViews()
        {
            var categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_NAME);
            _categoryPlateFriendMainPartsNode.Instance.GetComponent<CategoryPlateView>().Bind(categoryPlateViewModel);

            _chatButton.Instance.SetActive(true);
        }

        /// <summary>
        /// リストのタイトル部分のBind
        /// </summary>
        private void SetListTitleGroup()
        {
            _friendCountTextView.text = _friendApprovalViewModel.FriendCount.ToString();
            _friendApprovalTextView.text = _friendApprovalViewModel.FriendListCardFriendApprivalViewModels.Count.ToString();
        }

        /// <summary>
        /// リストを生成
        /// </summary>
        private void CreateSlideList(List<IFriendListCardFriendApprivalViewModel> list)
        {
            var slideListJView = _slideListView.Instance.GetComponent<SlideListJView>();
            // Existing cards are cleared before the empty check, so an empty list leaves no stale
            // cards behind the nothing text.
            slideListJView.DeleteListFriendCardView();

            // A count cannot be negative, so this is the empty case: only the nothing text is
            // shown and the list view is not bound.
            if (list.Count <= 0)
            {
                _nothingTextView.gameObject.SetActive(true);
                return;
            }

            _nothingTextView.gameObject.SetActive(false);

            slideListJView.Bind(list);
        }

        /// <summary>
        /// ボタンが押された時
        /// </summary>
        private void BindPushButtonFunction()
        {
            // Each call adds a new subscription to the button. The handlers read the field set by
            // Bind at click time, not a view model captured when they were added.
            _bulkApprovalButton.OnClickAsObservable().Subscribe(_ =>
                _friendApprovalViewModel.OnClickBulkApprovalButton());
            _bulkCancelButton.OnClickAsObservable().Subscribe(_ =>
                _friendApprovalViewModel.OnClickBulkCancelButton());
        }

        /// <summary>
        /// Expects Bind to have run first, since the header and click handlers are set up only
        /// there. This refreshes only the list, the button states and both count texts, with the
        /// same rules as Bind.
        /// </summary>
        public void UpdateList(IFriendApprovalViewModel viewModel)
        {
            CreateSlideList(viewModel.FriendListCardFriendApprivalViewModels);
            _bulkApprovalButton.interactable = viewModel.FriendListCardFriendApprivalViewModels.Count > 0 &&
                FriendApplicantComponent.GetInstance().CanApproval();
            _bulkCancelButton.interactable = viewModel.FriendListCardFriendApprivalViewModels.Count > 0;
            _friendCountTextView.text = viewModel.FriendCount.ToString();
            _friendApprovalTextView.text = viewModel.FriendListCardFriendApprivalViewModels.Count.ToString();

            if (viewModel.FriendListCardFriendApprivalViewModels.Count <= 0)
            {
                _nothingTextView.gameObject.SetActive(true);

                // フレンド申請中リストが0になった場合(承認0になった場合)はNew通知解除API
                viewModel.RefreshNotification();
            }
        }

        private void Start()
        {
            BgmSoundLoader.LoadMyPage().Subscribe(audioClip =>
            {
                // A null clip means nothing was loaded, so the BGM already playing is left
                // unchanged.
                if (audioClip == null)
                {
                    return;
                }

                Debug.Log(audioClip);
                // Playback goes through the SoundPlayer singleton, and AddTo(this) ends the load
                // subscription if this GameObject is destroyed first.
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayBgm(audioClip);
            }).AddTo(this);
        }
    }
}
