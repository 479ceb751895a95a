/*
 * Drives the profile page shown for another player. It builds child view models for the basic,
 * guild and arena sections and works out which friend action button to show. The friend state
 * comes from UpdateFriendButtonState, which checks the friend, applicant and approval lists in
 * that order and publishes the result through FriendButtonState. Each friend action follows the
 * same path: a confirm popup, then a server call wrapped in a loading overlay, then a result
 * popup, then a refresh of the affected list and a new state. The lists are held by reference, so
 * removals made in place here also change the caller's lists.
 */
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Friend.SubPage;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.SubPage;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Friend
{
    public class OtherUserInformationViewModel : IOtherUserInformationViewModel
    {
        /// <summary>
        /// These are common popup IDs. Each confirm, result and failure popup of the friend flows
        /// is fetched from PopupController or CommonPopupUtil by one of them.
        /// </summary>
        private const int FRIEND_REQUEST_POPUP_ID = 112;
        private const int FRIEND_REQUEST_SUCCESS_POPUP_ID = 113;
        private const int FRIEND_REQUEST_FAILURE_POPUP_ID = 114;
        private const int FRIEND_REMOVE_POPUP_ID = 101;
        private const int FRIEND_REQUEST_CANCEL_POPUP_ID = 115;
        private const int FRIEND_REQUEST_CANCEL_RESULT_POPUP_ID = 116;
        private const int FRIEND_APPROVAL_POPUP_ID = 119;
        private const int FRIEND_APPROVAL_SUCCESS_POPUP_ID = 120;
        private const int FRIEND_APPROVAL_FAILURE_POPUP_ID = 121;
        /// <summary>
        /// Body texts for those popups. string.Format puts the other user's name into {0}, which
        /// sits inside rich-text color tags.
        /// </summary>
        private const string FRIEND_REQUEST_POPUP_TEXT = "<color=yellow>{0}</color>さんに\nフレンド申請を行ってよろしいでしょうか？";
        private const string FRIEND_REQUEST_FAILURE_POPUP_TEXT = "<color=yellow>{0}</color>さんへの\nフレンド申請に失敗しました。";
        private const string FRIEND_REMOVE_POPUP_TEXT = "<color=yellow>{0}</color>さんとの\nフレンドを解除します。\n本当によろしいでしょうか？\n<color=yellow>※フレンドを解除すると\n相手のフレンド一覧から自分も削除されます</color>";
        private const string FRIEND_APPROVAL_POPUP_TEXT = "<color=yellow>{0}</color>さんからの\nフレンド申請を承認しますか？";
        private const string FRIEND_APPROVAL_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんと\nフレンドになりました！";
        private const string FRIEND_APPROVAL_FAILURE_POPUP_TEXT = "<color=yellow>{0}</color>さんが\n承認を受けられない状態であったため\nフレンド申請に失敗しました。\n<color=yellow>※該当のフレンド申請は自動的に却下されます</color>";
        private const string FRIEND_REQUEST_CANCEL_POPUP_TEXT = "<color=yellow>{0}</color>さんに\n送っているフレンド申請を取り消してもよろしいでしょうか？";
        private const string FRIEND_REQUEST_CANCEL_RESULT_POPUP_TEXT = "<color=yellow>{0}</color>さんへ\n送っているフレンドの取り消しが成功しました！";

        /// <summary>
        /// Parent handed to CommonPopupUtil when the request-success popup is opened and closed.
        /// </summary>
        private readonly Component _parent;
        /// <summary>
        /// Held by reference from the constructor. UpdateFriendApprival swaps in a fresh list from
        /// the server, and UpdateFriendRelease removes from it in place.
        /// </summary>
        private List<Program.Scripts.Domains.Friend.Friend> _friendList;
        /// <summary>
        /// Replaced by UpdateFriendRequest after a request, and shrunk in place after an approval
        /// or a cancel.
        /// </summary>
        private List<FriendApplicant> _applicantList;
        /// <summary>
        /// Only read, by UpdateFriendButtonState; nothing in this class changes it after the
        /// constructor.
        /// </summary>
        private List<FriendApplicant> _approvalList;
        /// <summary>
        /// Entry matched in the applicant or approval list by the last UpdateFriendButtonState
        /// call. The approval post and the local removals use it. It keeps its old value when the
        /// state later becomes FriendRemove or FriendRequest.
        /// </summary>
        private FriendApplicant _friendApplicant;
        private readonly Program.Scripts.Domains.GameUser.UserInformation _otherUserInformation;
        /// <summary>
        /// May be null. When set, it is told about a deleted friend so the friend list card can
        /// update.
        /// </summary>
        private readonly IFriendListCardFriendViewModel _friendListCardFriendViewModel;

        public OtherUserInformationViewModel(
            Component parent,
            Program.Scripts.Domains.GameUser.UserInformation otherUserInformation,
            List<Program.Scripts.Domains.Friend.Friend> friendList,
            List<FriendApplicant> applicantList,
            List<FriendApplicant> approvalList,
            GameUser myGameUser,
            List<ScoutInfoOfGameUser> scoutListInfor,
            List<EntryInfoOfGameUser> entryListInfor,
            BattlePvpAfterTransitionType battlePvpAfterTransitionType,
            IFriendListCardFriendViewModel friendListCardFriendViewModel
        )
        {
            _parent = parent;
            _friendListCardFriendViewModel = friendListCardFriendViewModel;
            _otherUserInformation = otherUserInformation;
            // Each child view model gets only the part of the user information it shows. The
            // basic-data one also gets the friend list, and its Name and FriendID are what the
            // popups and the delete call use.
            OtherUserBasicDataViewModel = new OtherUserBasicDataViewModel(otherUserInformation, friendList);
            OtherUserGuildInformationViewModel = new OtherUserGuildInformationViewModel(otherUserInformation.GuildInformation, otherUserInformation.UserBasicInformation, myGameUser, scoutListInfor, entryListInfor);
            OtherUserArenaInformationViewModel = new OtherUserArenaInformationViewModel(otherUserInformation.ArenaInformation, otherUserInformation.UserBasicInformation, battlePvpAfterTransitionType);
            OtherGameUserID = otherUserInformation.UserBasicInformation.UserID;
            // Created before UpdateFriendButtonState runs, because that method writes to it.
            _friendButtonState = new ReactiveProperty<OtherUserFriendState>();
            _friendList = friendList;
            _applicantList = applicantList;
            _approvalList = approvalList;
            UpdateFriendButtonState();
        }

        /// <summary>
        /// Picks one state in a fixed priority: friend first, then a match in the applicant list,
        /// then a match in the approval list, else FriendRequest. Matching compares integer ID
        /// values. Example: a user who is in both the friend list and the applicant list gets
        /// FriendRemove, and _friendApplicant is left unchanged.
        /// </summary>
        private void UpdateFriendButtonState()
        {
            var friend = _friendList.Any(friend => friend.GameUser.ID.Value == _otherUserInformation.UserBasicInformation.UserID.Value);
            if (friend)
            {
                _friendButtonState.Value = OtherUserFriendState.FriendRemove;
                return;
            }

            var applicant = _applicantList.FirstOrDefault(friend => friend.GameUser.ID.Value == _otherUserInformation.UserBasicInformation.UserID.Value);
            if (applicant != null)
            {
                _friendButtonState.Value = OtherUserFriendState.FriendRequestCancel;
                _friendApplicant = applicant;
                return;
            }

            var approval = _approvalList.FirstOrDefault(friend => friend.GameUser.ID.Value == _otherUserInformation.UserBasicInformation.UserID.Value);
            if (approval != null)
            {
                _friendButtonState.Value = OtherUserFriendState.FriendApproval;
                _friendApplicant = approval;
                return;
            }

            _friendButtonState.Value = OtherUserFriendState.FriendRequest;
        }

        public IOtherUserBasicDataViewModel OtherUserBasicDataViewModel { get; }
        public IOtherUserGuildInformationViewModel OtherUserGuildInformationViewModel { get; }

        private ReactiveProperty<OtherUserFriendState> _friendButtonState { get; }
        public IReadOnlyReactiveProperty<OtherUserFriendState> FriendButtonState => _friendButtonState;

        /// <summary>
        /// These are live checks against the current list sizes: 50 friends or 30 applicant entries
        /// reach the limit. So 49 friends gives false and 50 gives true.
        /// </summary>
        public bool IsFriendMaxCount => _friendList.Count >= 50;
        public bool IsFriendRequestMaxCount => _applicantList.Count >= 30;

        public BoolReactiveProperty IsBlackListUser { get; } // ブラックリストのどちらの表示にするかで必要
        public bool IsBlaskListMaxcount { get; } // ブラックリストの最大所持数を超えたかどうか

        public IOtherUserArenaInformationViewModel OtherUserArenaInformationViewModel { get; }

        public Program.Scripts.Domains.GameUser.ID OtherGameUserID { get; }

        public void OnClickCloseButton()
        {
        }

        public void OnClickPartyInformationButton()
        {
        }

        public void OnClickPutInBlackListButton()
        {
        }

        public void OnClickRemoveBlackListButton()
        {
        }

        /// <summary>
        /// Sets the body text on the popup transition first, then subscribes to the popup's
        /// selection. The request is posted only after the user confirms.
        /// </summary>
        public void OnClickFriendRequestButton()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_REQUEST_POPUP_ID);
            transition.Config.BodyText = string.Format(FRIEND_REQUEST_POPUP_TEXT, OtherUserBasicDataViewModel.Name);
            PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_REQUEST_POPUP_ID).Subscribe((select) =>
            {
                // Button1 and Close both abort the flow; any other selection goes ahead with the
                // request.
                if (ClosePopupByCancel(select))
                {
                    return;
                }

                PopupController.Instance.CloseStartAsCoroutine();
                ShowRequestResultPopup();
            });
        }

        /// <summary>
        /// Posts a request to the other user. On any reply it re-fetches the applicant list, which
        /// updates the button state once the list arrives, and ends the loading overlay. It then
        /// shows popup 113 with a success sound, or popup 114 with an error sound. If the call
        /// errors, it only ends the loading overlay.
        /// </summary>
        private void ShowRequestResultPopup()
        {
            LoadingShortTransition.StartLoading(true);
            FriendApplicantComponent.GetInstance().PostApplicant(_otherUserInformation.GetUserID()).Subscribe(isSuccess =>
            {
                UpdateFriendRequest();
                LoadingShortTransition.EndLoading();

                if (isSuccess)
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                    // The success popup goes through CommonPopupUtil with the parent component.
                    // The other popups in this class use PopupController directly.
                    CommonPopupUtil.Open(FRIEND_REQUEST_SUCCESS_POPUP_ID, _otherUserInformation.UserBasicInformation.Name, _parent, (SelectType selectType) =>
                    {
                        CommonPopupUtil.Close(_parent);
                    });
                }
                else
                {
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
                    var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_REQUEST_FAILURE_POPUP_ID);
                    transition.Config.BodyText = string.Format(FRIEND_REQUEST_FAILURE_POPUP_TEXT, _otherUserInformation.UserBasicInformation.Name);
                    PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_REQUEST_FAILURE_POPUP_ID).Subscribe(_ =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
                }
            }, ex =>
            {
                LoadingShortTransition.EndLoading();
            });
        }

        public void OnClickFriendReleaseButton()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_REMOVE_POPUP_ID);
            transition.Config.BodyText = string.Format(FRIEND_REMOVE_POPUP_TEXT, OtherUserBasicDataViewModel.Name);
            PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_REMOVE_POPUP_ID).Subscribe((select) =>
            {
                // The popup is closed for every selection. Only SelectType.Button1 goes on to
                // delete the friend, so the delete action is bound to the button that reports
                // Button1 in popup 101.
                PopupController.Instance.CloseStartAsCoroutine();
                if (select == SelectType.Button1)
                {
                    UpdateFriendRelease();
                }
            });
        }

        /// <summary>
        /// Deletes by the FriendID of the basic-data view model. On success the matching entry is
        /// removed from _friendList in place, and the friend list card, if there is one, is told.
        /// On failure nothing is removed, and an error only ends the loading overlay.
        /// </summary>
        private void UpdateFriendRelease()
        {
            LoadingShortTransition.StartLoading(true);
            FriendComponent.GetInstance().DeleteFriend(OtherUserBasicDataViewModel.FriendID.Value).Subscribe(isSuccess =>
            {
                LoadingShortTransition.EndLoading();
                if (isSuccess)
                {
                    // Matches on the other user's ID, the same key UpdateFriendButtonState uses to
                    // find the friend.
                    var index = _friendList.FindIndex(item => item.GameUser.ID.Value == _otherUserInformation.GetUserID());
                    _friendList.RemoveAt(index);
                    if (_friendListCardFriendViewModel != null)
                    {
                        _friendListCardFriendViewModel.FriendListCardFriendMainViewModel.UpdateViewAfterDeleteFriend(OtherUserBasicDataViewModel.FriendID);
                    }
                }
                // The button state is recomputed after the removal above, so it reflects the
                // updated _friendList.
                UpdateFriendButtonState();
            }, ex =>
            {
                LoadingShortTransition.EndLoading();
            });
        }

        /// <summary>
        /// Same confirm pattern as the request flow: Button1 or Close closes the popup and stops,
        /// and any other selection goes on to approval.
        /// </summary>
        public void OnClickFriendApprivalButton()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_APPROVAL_POPUP_ID);
            transition.Config.BodyText = string.Format(FRIEND_APPROVAL_POPUP_TEXT, OtherUserBasicDataViewModel.Name);
            PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_APPROVAL_POPUP_ID).Subscribe((select) =>
            {
                if (ClosePopupByCancel(select))
                {
                    return;
                }

                PopupController.Instance.CloseStartAsCoroutine();
                ShowApprivalResultPopup();
            });
        }

        /// <summary>
        /// Approves one entry by sending one-element arrays of the applicant's game user ID and
        /// TargetUserId, both taken from _friendApplicant. UpdateFriendButtonState set that field
        /// when the state became FriendApproval. Success refreshes the state and shows popup 120.
        /// An error shows popup 121 and leaves the lists and state as they were.
        /// </summary>
        private void ShowApprivalResultPopup()
        {
            LoadingShortTransition.StartLoading(true);
            FriendApplicantComponent.GetInstance().PostApproval(new int[] { _friendApplicant.GameUser.ID.Value }, new int[] { _friendApplicant.TargetUserId.Value }).Subscribe(approvalList =>
            {
                UpdateFriendApprival();
                LoadingShortTransition.EndLoading();

                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);

                var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_APPROVAL_SUCCESS_POPUP_ID);
                transition.Config.BodyText = string.Format(FRIEND_APPROVAL_SUCCESS_POPUP_TEXT, _otherUserInformation.UserBasicInformation.Name);
                PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_APPROVAL_SUCCESS_POPUP_ID).Subscribe((selectType) =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }, ex =>
            {
                LoadingShortTransition.EndLoading();

                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_APPROVAL_FAILURE_POPUP_ID);
                transition.Config.BodyText = string.Format(FRIEND_APPROVAL_FAILURE_POPUP_TEXT, _otherUserInformation.UserBasicInformation.Name);
                PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_APPROVAL_FAILURE_POPUP_ID).Subscribe((selectType) =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }
            );
        }

        /// <summary>
        /// 申請を取り消すボタンの処理
        /// </summary>
        public void OnClickCancelFriendRequestButton()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_REQUEST_CANCEL_POPUP_ID);
            transition.Config.BodyText = string.Format(FRIEND_REQUEST_CANCEL_POPUP_TEXT, OtherUserBasicDataViewModel.Name);
            PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_REQUEST_CANCEL_POPUP_ID).Subscribe((select) =>
            {
                if (ClosePopupByCancel(select))
                {
                    return;
                }

                PopupController.Instance.CloseStartAsCoroutine();
                ShowCancelFriendRequestResultPopup();
            });
        }

        /// <summary>
        /// 申請を取り消す結果表示
        /// </summary>
        private void ShowCancelFriendRequestResultPopup()
        {
            LoadingShortTransition.StartLoading(true);
            // Finds the entry again in _applicantList. First throws if the other user is not
            // there, so this relies on the state being FriendRequestCancel. The entry's
            // TargetUserId is the ID sent for deletion.
            var id = _applicantList.First(x => x.GameUser.ID == _otherUserInformation.UserBasicInformation.UserID).TargetUserId;
            FriendApplicantComponent.GetInstance().DeleteApplicants(new int[] { id.Value }).Subscribe(friendApplicantList =>
            {
                LoadingShortTransition.EndLoading();
                // Removes the entry locally instead of re-fetching, then recomputes the state,
                // which falls to FriendApproval or FriendRequest.
                UpdateClancerFriendRequest();

                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE1);

                var transition = PopupController.Instance.GetCommonPopupTransition(FRIEND_REQUEST_CANCEL_RESULT_POPUP_ID);
                transition.Config.BodyText = string.Format(FRIEND_REQUEST_CANCEL_RESULT_POPUP_TEXT, OtherUserBasicDataViewModel.Name);
                PopupController.Instance.ObservableCommonPopupSelectButton(FRIEND_REQUEST_CANCEL_RESULT_POPUP_ID).Subscribe((selectType) =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }, ex =>
            {
                LoadingShortTransition.EndLoading();

                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);

                // Errors are wrapped in FriendOperationException and shown by the shared error
                // popup. The other flows instead show a fixed failure popup or only end loading.
                ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
            });
        }

        /// <summary>
        /// Runs asynchronously with no error handler, so the button state changes only once the new
        /// list arrives.
        /// </summary>
        private void UpdateFriendRequest()
        {
            FriendApplicantComponent.GetInstance().GetApplicantList().Subscribe(list =>
            {
                _applicantList = list;
                UpdateFriendButtonState();
            });
        }

        /// <summary>
        /// Re-fetches the friend list so the approved user counts as a friend, and drops
        /// _friendApplicant from _applicantList. If the fetch fails, the old friend list stays,
        /// only the removal is done, and the state is recomputed from that.
        /// </summary>
        private void UpdateFriendApprival()
        {
            LoadingShortTransition.StartLoading(true);
            FriendComponent.GetInstance().GetList().Subscribe(list =>
            {
                LoadingShortTransition.EndLoading();
                _friendList = list;
                _applicantList.Remove(_friendApplicant);
                UpdateFriendButtonState();
            }, ex =>
            {
                LoadingShortTransition.EndLoading();
                _applicantList.Remove(_friendApplicant);
                UpdateFriendButtonState();
            }
            );
        }

        /// <summary>
        /// Local-only update after a cancel; it makes no server fetch.
        /// </summary>
        private void UpdateClancerFriendRequest()
        {
            _applicantList.Remove(_friendApplicant);
            UpdateFriendButtonState();
        }

        private bool ClosePopupByCancel(SelectType select)
        {
            // Closes the popup for Button1 or Close. Returns true when the caller should stop.
            if (select == SelectType.Button1 || select == SelectType.Close)
            {
                PopupController.Instance.CloseStartAsCoroutine();
                return true;
            }
            return false;
        }
    }
}
