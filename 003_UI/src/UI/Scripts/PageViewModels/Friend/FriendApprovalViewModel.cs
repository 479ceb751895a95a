/*
 * Drives the friend-request approval page. It turns the applicant list into card view models and
 * runs bulk approve and bulk reject through confirmation and result popups. Each bulk reply, and
 * each approve or reject from a single card, replaces _friendApprovalList and rebuilds the cards
 * from it. The new list is then pushed through the update subject so the page can redraw. Every
 * subscription is tied to the parent component with AddTo.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UnityEngine;
using UniRx;
using System.Linq;
using UI.Scripts.PageViewModels;
using UI.Scripts.Route;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.Friend
{
    public class FriendApprovalViewModel : IFriendApprovalViewModel
    {

        /// <summary>
        /// Only ever reassigned with a full rebuild from _friendApprovalList, never edited in
        /// place.
        /// </summary>
        private List<IFriendListCardFriendApprivalViewModel> _friendListCardFriendApprivalViewModels;

        /// <summary>
        /// Emits only after the fields and cards have been updated, so listeners that read the
        /// properties see the new state.
        /// </summary>
        private UniRx.Subject<List<FriendApplicant>> _onFriendApprovalListUpdateSubject;

        /// <summary>
        /// Compared against FriendApplicantComponent.ErrorCode when choosing which failure popup
        /// follows a bulk approval.
        /// </summary>
        private const int OWNER_MAX_FRIEND_ERROR = 2;

        private const int OTHER_FRIEND_ERROR = 3;

        private const int OWNER_MAX_FRIEND_ERROR_AND_OTHER_FRIEND_ERROR = 4;

        /// <summary>
        /// Used as the owner of every popup opened here and as the lifetime anchor for all
        /// subscriptions.
        /// </summary>
        private Component _parent;

        private List<FriendApplicant> _friendApprovalList;

        private int _friendCount;

        public FriendApprovalViewModel(List<FriendApplicant> friendApprovalList, Component parent, int friendCount)
        {
            _onFriendApprovalListUpdateSubject = new UniRx.Subject<List<FriendApplicant>>();
            _friendListCardFriendApprivalViewModels = new List<IFriendListCardFriendApprivalViewModel>();
            _friendApprovalList = friendApprovalList;
            _parent = parent;
            // Built from the list passed in; a null list gives an empty card list.
            _friendListCardFriendApprivalViewModels = UpdateFriendListCardFriendRequestViewModelList();
            _friendCount = friendCount;
        }

        public int FriendCount => _friendCount;

        public List<IFriendListCardFriendApprivalViewModel> FriendListCardFriendApprivalViewModels => _friendListCardFriendApprivalViewModels;

        public void OnClickFriendListButton(){}

        public void OnClickFriendSerchButton(){}

        public void OnClickFriendReqestButton(){}

        public void OnClickBlackListButton(){}

        public void OnClickBulkApprovalButton()
        {
            ShowBulkApprovalConfirmPopup();
        }

        public void OnClickBulkCancelButton()
        {
            ShowBulkRejectConfirmPopup();
        }

        /// <summary>
        /// Returns the subject itself, so subscribers receive only the lists emitted after they
        /// subscribe.
        /// </summary>
        public IObservable<List<FriendApplicant>> OnFriendApprovalListUpdateAsObservable()
        {
            return _onFriendApprovalListUpdateSubject;
        }

        private void RequestBulkApproval()
        {
            // The loading overlay opened here is ended on both the success path and the error
            // path.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            // Approves the IDs the component currently holds, then chains a fetch of the friend
            // list so that one result carries both the returned applicant list and the friend
            // list.
            FriendApplicantComponent.GetInstance().PostApproval(FriendApplicantComponent.GetInstance().GetApprovalGameUserIDs(), FriendApplicantComponent.GetInstance().GetApprovalFriendRequestIDs())
            .ContinueWith(listFriendApplicant =>
            FriendComponent.GetInstance().GetList()
            .Select(listFriend => Tuple.Create(listFriendApplicant, listFriend))
        )
            .Subscribe(item =>
            {
                var listFriendApplicant = item.Item1;
                var listFriend = item.Item2;
                LoadingShortTransition.EndLoading(shortLoadingObject);
                _friendApprovalList = listFriendApplicant;
                _friendListCardFriendApprivalViewModels = UpdateFriendListCardFriendRequestViewModelList();
                // On approval the count comes from the fetched friend list's length; the reject
                // path reads it from the component instead.
                _friendCount = listFriend.Count;
                // The result popup is chosen only after the fields are updated, because the choice
                // depends on the component's error state.
                ShowApprovalResultPopup();
                _onFriendApprovalListUpdateSubject.OnNext(listFriendApplicant);
                RefreshNotification();
            }, (ex) =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
                ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                // After the loading overlay is ended and the error popup is shown, the exception
                // is thrown again from the error handler.
                throw ex;
            }).AddTo(_parent);
        }

        private void RequestBulkReject()
        {
            GameObject shortLoadingObject = LoadingShortTransition.StartLoading(true);
            FriendApplicantComponent.GetInstance().DeleteApproval(FriendApplicantComponent.GetInstance().GetApprovalFriendRequestIDs())
                .Subscribe(list =>
                {   // 結果ポップアップを表示する
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // A null reply shows the failure popup and leaves the applicant list, cards
                    // and count unchanged.
                    if (null==list)
                    {
                        ShowBulkRejectFailedPopup();
                        RefreshNotification();
                        return;
                    }
                    _friendApprovalList = list;
                    _friendListCardFriendApprivalViewModels = UpdateFriendListCardFriendRequestViewModelList();
                    _friendCount = FriendApplicantComponent.GetInstance().FriendCount;
                    ShowBulkRejectSuccessPopup();
                    _onFriendApprovalListUpdateSubject.OnNext(list);
                    RefreshNotification();
                }, (ex) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                }).AddTo(_parent);
        }

        private void ShowBulkApprovalConfirmPopup()
        {
            // Only Button2 starts the bulk request. Any choice closes the confirm popup, and the
            // close comes after the request has started.
            CommonPopupUtil.Open(FriendPopupIDList.BULK_APPROVAL_CONFIRM_POPUP_ID, _parent, (selectType)=> {
                if(selectType == SelectType.Button2) RequestBulkApproval();
                CommonPopupUtil.Close(_parent);
                });
        }

        private void ShowBulkRejectConfirmPopup()
        {
            CommonPopupUtil.Open(FriendPopupIDList.BULK_REJECT_CONFIRM_POPUP_ID, _parent, (selectType) => {
                if(selectType == SelectType.Button2) RequestBulkReject();
                CommonPopupUtil.Close(_parent);
                }); 
        }

        private void ShowApprovalResultPopup()
        {
            // When IsError is set, a failure popup is picked by error code; otherwise the plain
            // success popup is shown.
            if (FriendApplicantComponent.GetInstance().IsError)
            {
                ShowResultPopup(GetApprovalSuccessPopupID());
            }
            else
            {
                ShowResultPopup(FriendPopupIDList.BULK_APPROVAL_SUCCESS_POPUP_ID);
            }
        }

        private void ShowBulkRejectSuccessPopup()
        {
            ShowResultPopup(FriendPopupIDList.BULK_REJECT_SUCCESS_POPUP_ID);
        }

        private void ShowBulkRejectFailedPopup()
        {
            ShowResultPopup(FriendPopupIDList.BULK_REJECT_FAILED_POPUP_ID);
        }

        /// <summary>
        /// Maps the error code to a popup: 3 gives the other-failure popup and 2 the friend-max
        /// popup. Any other code, including 4, falls back to the friend-error popup; for example,
        /// ErrorCode 2 yields BULK_APPROVAL_FAILED_FRIEND_MAX_POPUP_ID.
        /// </summary>
        private int GetApprovalSuccessPopupID()
        {
            int popupID = FriendPopupIDList.BULK_APPROVAL_FRIEND_ERROR_POPUP_ID;
            switch (FriendApplicantComponent.GetInstance().ErrorCode)
            {
                case OTHER_FRIEND_ERROR:
                    popupID = FriendPopupIDList.BULK_APPROVAL_FAILED_OTHER_POPUP_ID;
                    break;
                case OWNER_MAX_FRIEND_ERROR:
                    popupID = FriendPopupIDList.BULK_APPROVAL_FAILED_FRIEND_MAX_POPUP_ID;
                    break;
                default:
                    break;
            }
            return popupID;
        }

        private void ShowResultPopup(int popupID)
        {
            // Result popups close on any selection.
            CommonPopupUtil.Open(popupID, _parent, (selectType)=> { CommonPopupUtil.Close(_parent); });
        }

        public void RefreshNotification()
        {
            // The empty Subscribe only starts the refresh; its result is ignored here.
            MyData.NotificationSummaryData.RefreshNotificationSummary().Subscribe();
        }
           
        private List<IFriendListCardFriendApprivalViewModel> UpdateFriendListCardFriendRequestViewModelList()
        {
            List<IFriendListCardFriendApprivalViewModel> friendListCardFriendApprivalViewModels = new List<IFriendListCardFriendApprivalViewModel>();

            // _friendApprovalListがnullなら、空のリストを返す
            if (null == _friendApprovalList)
            {
                return friendListCardFriendApprivalViewModels;
            }
            // CanApproval is read again from the component for each card as it is built.
            foreach (FriendApplicant x in _friendApprovalList)
            {
                // A guild ID of zero or below becomes 0, and a positive one is narrowed to int;
                // for example, GuildID 15 gives 15.
                int guildID = 0;
                if 
                    (x.GameUser.GuildID > 0)
                    guildID = (int)x.GameUser.GuildID;
                FriendInformation friendInformation = new FriendInformation(new ID(0),x.GameUser.ID, x.GameUser.Icon, x.GameUser.Name, x.GameUser.Rank, guildID, x.GuildName, x.LastLogin);
                FriendListCardFriendApprivalViewModel friendListCardFriendApprivalViewModel = new FriendListCardFriendApprivalViewModel(friendInformation, FriendApplicantComponent.GetInstance().CanApproval(), x.TargetUserId.Value, x.GameUser.ID.Value, _parent);
                // Each card is bound before it is added, so its own approve and reject events
                // update this view model.
                BindFriendListCardFriendApprivalEvent(friendListCardFriendApprivalViewModel);
                friendListCardFriendApprivalViewModels.Add(friendListCardFriendApprivalViewModel);
            }
            return friendListCardFriendApprivalViewModels;
        }

        private void BindFriendListCardFriendApprivalEvent(FriendListCardFriendApprivalViewModel friendListCardFriendApprivalViewModel)
        {
            // An approval from a single card supplies both the new applicant list and the new
            // friend count.
            friendListCardFriendApprivalViewModel.OnApprovalAsObservable()
                .Subscribe(item =>
                {
                    var friendApprovalList = item.Item1;
                    var friendCount = item.Item2;
                    _friendApprovalList = friendApprovalList;
                    _friendListCardFriendApprivalViewModels = UpdateFriendListCardFriendRequestViewModelList();
                    _friendCount = friendCount;
                    _onFriendApprovalListUpdateSubject.OnNext(_friendApprovalList);
                }).AddTo(_parent);

            // A reject from a single card replaces only the list and cards; the friend count stays
            // as it was.
            friendListCardFriendApprivalViewModel.OnRejectAsObservable().
                Subscribe(friendRequestList => 
                {
                    _friendApprovalList = friendRequestList;
                    _friendListCardFriendApprivalViewModels = UpdateFriendListCardFriendRequestViewModelList();
                    _onFriendApprovalListUpdateSubject.OnNext(_friendApprovalList);
                }).AddTo(_parent);
        }
    }
}
