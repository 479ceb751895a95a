/*
 * Builds one card view-model for each friend applicant and rebuilds the list whenever requests are
 * cancelled. A card's own cancel event and the bulk-cancel path both end the same way: they
 * replace the applicant list, re-read the friend count from the FriendApplicantComponent
 * singleton, rebuild the cards and then publish the new applicant list. The bulk path runs confirm
 * popup, then the delete request, then the result popup. Every subscription is tied to the
 * lifetime of `_parent` through AddTo.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UnityEngine;
using UniRx;
using Program.Scripts.Exceptions;

namespace UI.Scripts.PageViewModels.Friend
{
    public class FriendRequestViewModel : IFriendRequestViewModel
    {
        /// <summary>
        /// Emits the updated applicant list after each single or bulk cancellation. This happens
        /// only after `_friendRequestList` has been rebuilt.
        /// </summary>
        readonly Subject<List<FriendApplicant>> _onCancelFriendRequestAsObservable;
        List<FriendApplicant> _friendApplicantList;
        Component _parent;
        int _friendCount;

        /// <summary>
        /// This one list instance is cleared and refilled, never replaced. A reference taken
        /// earlier from FriendRequestList therefore sees the rebuilt cards.
        /// </summary>
        List<IFriendListCardFriendRequestViewModel> _friendRequestList;


        public FriendRequestViewModel(List<FriendApplicant> friendApplicantList, Component parent, int friendCount)
        {
            _onCancelFriendRequestAsObservable = new Subject<List<FriendApplicant>>();
            _friendApplicantList = friendApplicantList;
            _parent = parent;
            _friendRequestList = new List<IFriendListCardFriendRequestViewModel>();
            _friendCount = friendCount;
            UpdateFriendListCardFriendRequestViewModelList();
        }

        public int FriendCount => _friendCount;
        public List<IFriendListCardFriendRequestViewModel> FriendRequestList => _friendRequestList;

        public IObservable<List<FriendApplicant>> OnCancelFriendRequestAsObservable()
        {
            return _onCancelFriendRequestAsObservable;
        }

        public void OnClickBlackListButton()
        {
        }

        public void OnClickFriendApprovalButton()
        {
        }

        public void OnClickFriendMainButton()
        {
        }

        public void OnClickFriendSearchButton()
        {
        }

        public void OnClickBulkCancelButton()
        {
            ShowConfirmPopup();
        }

        /// <summary>
        /// Clears and refills `_friendRequestList` from `_friendApplicantList`, wiring each new
        /// card's cancel event before adding it. The list it returns is the same instance as the
        /// field.
        /// </summary>
        List<IFriendListCardFriendRequestViewModel> UpdateFriendListCardFriendRequestViewModelList()
        {
            _friendRequestList.Clear();
            foreach (var item in _friendApplicantList)
            {
                int guildId = 0;
                // A guild ID that is zero or negative becomes 0. A positive one is cast to int, so
                // a GuildID of 12 gives 12 and -1 gives 0.
                if (item.GameUser.GuildID > 0)
                {
                    guildId = (int)item.GameUser.GuildID;
                }

                // The first argument is always ID 0 here. The target user ID is passed to the card
                // separately.
                var friendInformation = new FriendInformation(new ID(0), item.GameUser.ID, item.GameUser.Icon,
                    item.GameUser.Name, item.GameUser.Rank,guildId,
                    item.GuildName,item.LastLogin);
                var friendListCardFriendRequestViewModel =
                    new FriendListCardFriendRequestViewModel(friendInformation, item.TargetUserId.Value, _parent);
                SetFriendListCardClickEvent(friendListCardFriendRequestViewModel);
                _friendRequestList.Add(friendListCardFriendRequestViewModel);
            }

            return _friendRequestList;
        }

        void SetFriendListCardClickEvent(FriendListCardFriendRequestViewModel friendListCard)
        {
            // The card's cancel event carries the complete applicant list after the cancel. That
            // list replaces the stored one rather than being merged into it.
            friendListCard.OnClickCancelFriendRequestAsObservable()
                .Subscribe(List =>
                {
                    _friendApplicantList = List;
                    _friendCount = FriendApplicantComponent.GetInstance().FriendCount;
                   
                    // The cards are rebuilt before the event fires, so subscribers that read
                    // FriendRequestList on notification get the new cards.
                    UpdateFriendListCardFriendRequestViewModelList();
                    _onCancelFriendRequestAsObservable.OnNext(_friendApplicantList);
                })
                .AddTo(_parent);
        }

        /// <summary>
        /// Deletes the IDs held in the singleton's ApplicantFriendRequestIDs, not IDs taken from
        /// `_friendApplicantList`. The short loading overlay is ended on both the success path and
        /// the error path.
        /// </summary>
        void RequestDeleteApplicants()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            FriendApplicantComponent.GetInstance().DeleteApplicants(FriendApplicantComponent.GetInstance().ApplicantFriendRequestIDs)
                .Subscribe(list =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    _friendApplicantList = list;
                    _friendCount = FriendApplicantComponent.GetInstance().FriendCount;                    
                    // The result popup is opened before the cards are rebuilt and the update is
                    // published.
                    ShowResultPopup();
                    UpdateFriendListCardFriendRequestViewModelList();
                    _onCancelFriendRequestAsObservable.OnNext(_friendApplicantList);
                },ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // On failure the error is wrapped in a FriendOperationException for the error
                    // popup, and then the original exception is thrown again.
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                })
                .AddTo(_parent);
        }

        void ShowConfirmPopup()
        {
            CommonPopupUtil.Open(FriendPopupIDList.CONFIRM_BULK_FRIEND_REQUEST_CANCEL_POPUP_ID,
                _parent,
                selectType =>
                {
                    // Only Button2 starts the bulk delete. Any selection, including Button2,
                    // closes the confirm popup.
                    if (selectType == SelectType.Button2)
                    {
                        RequestDeleteApplicants();
                    }

                    CommonPopupUtil.Close(_parent);
                }
            );
        }

        /// <summary>
        /// Shown after a successful bulk delete. Any selection simply closes it.
        /// </summary>
        void ShowResultPopup()
        {
            CommonPopupUtil.Open(FriendPopupIDList.RESULT_BULK_FRIEND_REQUEST_CANCEL_POPUP_ID,
                _parent,
                selectType =>
                {
                    CommonPopupUtil.Close(_parent);
                }
            );
        }
    }
}
