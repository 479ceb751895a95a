/*
 * Shows the friend request page from an IFriendRequestViewModel. Bind sets up the header, the
 * friend and request counts, the bulk cancel button and the slide list, in that order. The view
 * model owns the data: this view forwards bulk cancel clicks to it and, on each cancel event,
 * redraws counts and the list from its FriendRequestList, or shows the empty-state object when the
 * emitted list is empty. Start loads and plays background music.
 */
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;



namespace UI.Scripts.Page.View
{
    public class FriendRequestView : MonoBehaviour
    {
        private const string CATEGORY_PLATE_NAME = "フレンド申請";

        [SerializeField] private NodeFactory _categoryPlateNode;
        [SerializeField] private Button _friendMainButton;
        [SerializeField] private Button _friendSearchButton;
        [SerializeField] private Button _friendApprovalButton;
        [SerializeField] private Button _blackListButton;
        [SerializeField] private Button _bulkCancelButton;
        [SerializeField] private NodeFactory _chatButtonViewNode;
        [SerializeField] private NodeFactory _slideListJViewNode;
        [SerializeField] private GameObject _friendRequestNothingObject;
        [SerializeField] private Text _friendRequestCountTextView;
        [SerializeField] private Text _friendCountTextView;

        /// <summary>
        /// Source of all counts and list data. Bind sets it and every later handler reads it.
        /// </summary>
        private IFriendRequestViewModel _friendRequestViewModel;

        
        /// <summary>
        /// Must run before any button press, since the handlers read _friendRequestViewModel.
        /// otherGameUserID is handed on with the FriendRequest transition type.
        /// </summary>
        public void Bind(IFriendRequestViewModel friendRequestViewModel, Program.Scripts.Domains.GameUser.ID otherGameUserID = null)
        {
            _friendRequestViewModel = friendRequestViewModel;
            BindHeaderViews();
            SetListTitleGroup();
            OnClickFriendRequestPageButton();
            CreateSlideListJ();

            OtherUserTransitionViewModel.ShowOtherUserInfoPage(otherGameUserID, UIEnum.BattlePvpAfterTransitionType.FriendRequest);
        }

        private void BindHeaderViews()
        {
            ICategoryPlateViewModel categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_NAME);
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(categoryPlateViewModel);

            // The chat button node is only activated, not bound.
            _chatButtonViewNode.Instance.SetActive(true);
        }

        /// <summary>
        /// リストのタイトルのビュー周りをセットアップする フレンド人数・申請人数
        /// </summary>
        private void SetListTitleGroup()
        {
            _friendCountTextView.text = _friendRequestViewModel.FriendCount.ToString();
            _friendRequestCountTextView.text = _friendRequestViewModel.FriendRequestList.Count.ToString();
        }

        /// <summary>
        /// フレンド申請ページのボタンを押した時の処理
        /// </summary>
        private void OnClickFriendRequestPageButton()
        {
            // 申請がないとき、リストが違うので空で更新を空で一括取り消しを無効
            if (_friendRequestViewModel.FriendRequestList.Count <= 0)
            {
                _bulkCancelButton.interactable = false;
            }

            // クリック時アクション
            _bulkCancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                // Cancelling is left to the view model; this view reacts only through its cancel
                // observable.
                _friendRequestViewModel.OnClickBulkCancelButton();
            });
            
            // 一括取り消し時 & Read No 既読処理 時 アクション
            _friendRequestViewModel.OnCancelFriendRequestAsObservable().Subscribe(list =>
            {
                // 申請なしビューをアクティブにする
                if (list.Count <= 0)
                {
                    // An empty emitted list shows the empty-state object and disables bulk cancel.
                    // A non-empty one is handled by the subscription in CreateSlideListJ.
                    _friendRequestNothingObject.gameObject.SetActive(true);
                    _bulkCancelButton.interactable = false;

                    return;
                }
            });
        }

        /// <summary>
        /// フレンドリストJを作る
        /// </summary>
        private void CreateSlideListJ()
        {
            // With no requests, the list is never bound and no refresh subscription is made, so
            // only the empty-state object shows.
            if (_friendRequestViewModel.FriendRequestList.Count <= 0)
            {
                _friendRequestNothingObject.gameObject.SetActive(true);
                return;
            }

            _friendRequestNothingObject.SetActive(false);
            var slideListJ = _slideListJViewNode.Instance.GetComponent<SlideListJView>();


            slideListJ.Bind(_friendRequestViewModel.FriendRequestList);

            // 一括取り消し時 & Read No 既読処理 時 アクション
            _friendRequestViewModel.OnCancelFriendRequestAsObservable().Subscribe(_ =>
            {
                // Counts and the list are redrawn from the view model's FriendRequestList as it
                // stands when the event fires, not from the emitted list.
                SetListTitleGroup();
                slideListJ.UpdateListFriendRequest(_friendRequestViewModel.FriendRequestList);
            });
        }

        private void Start()
        {
            // The loaded BGM clip plays only when it is not null.
            BgmSoundLoader.LoadMyPage()
                .Subscribe(
                    audioClip =>
                    {
                        if (audioClip == null)
                        {
                            return;
                        }

                        Debug.Log(audioClip);
                        SoundPlayer.Instance.PlayBgm(audioClip);
                    }).AddTo(this);
        }
    }
}
