/*
 * Backs one pending friend-request card. Each approve or cancel click opens a confirmation popup,
 * and picking Button2 sends the approval or rejection to the server. While the request runs a
 * short loading indicator is shown. A success or failure popup follows, and after a success the
 * updated applicant list is published, with the friend count added for approvals. Popups open on
 * the parent component and the request subscriptions are tied to it.
 */
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Exceptions;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Popup;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendApprivalViewModel : IFriendListCardFriendApprivalViewModel
    {
        /// <summary>
        /// Drives the approve button's interactable state in the view.
        /// </summary>
        private BoolReactiveProperty _isApproveButton;
        private IFriendInformationViewModel _friendInformation;
        /// <summary>
        /// Emits the updated applicant list and the current friend count after each successful
        /// approval.
        /// </summary>
        private Subject<Tuple<List<FriendApplicant>, int>> _onApprovalSubject = new Subject<Tuple<List<FriendApplicant>, int>>();
        private Subject<List<FriendApplicant>> _onRejectSubject = new Subject<List<FriendApplicant>>();
        /// <summary>
        /// Wrapped in one-element arrays for the requests. Approval sends both IDs and rejection
        /// sends only this one.
        /// </summary>
        private int _friendID;
        private int _gameUserID;
        /// <summary>
        /// Popups are opened and closed on this component, and request subscriptions are tied to
        /// its lifetime.
        /// </summary>
        private Component _parent;

        public FriendListCardFriendApprivalViewModel(IFriendInformationViewModel friendInformation, bool isApproveButton, int friendID, int gameUserID, Component parent)
        {
            _friendInformation = friendInformation;
            _isApproveButton = new BoolReactiveProperty();
            _isApproveButton.Value = isApproveButton;
            _friendID = friendID;
            _gameUserID = gameUserID;
            _parent = parent;
        }

        public BoolReactiveProperty IsApproveButton { get => _isApproveButton; }
        public IFriendInformationViewModel FriendInformation { get => _friendInformation; }

        public int GameUserID { get => _gameUserID; }

        public void OnClickApproveButton()
        {
            ShowApprovalConfirmPopup();
        }
        public void OnClickCancelButton()
        {
            ShowRejectConfirmPopup();
        }

        public IObservable<Tuple<List<FriendApplicant>, int>> OnApprovalAsObservable()
        {
            return _onApprovalSubject;
        }

        public IObservable<List<FriendApplicant>> OnRejectAsObservable()
        {
            return _onRejectSubject;
        }

        private void RequestApproval()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // ContinueWith runs GetList after PostApproval returns. The applicant list is paired
            // with the friend list so the subscriber gets both, and it uses the friend list's
            // Count.
            FriendApplicantComponent.GetInstance()
                .PostApproval(new int[] { _gameUserID }, new int[] { _friendID })
                .ContinueWith(listFriendApplicant =>
                {
                    return FriendComponent.GetInstance()
                    .GetList()
                    .Select(listFriend => Tuple.Create(listFriendApplicant, listFriend));
                })
                .Subscribe(item =>
                {
                    List<FriendApplicant> listFriendApplicant = item.Item1;
                    int friendCount = item.Item2.Count;
                    // The loading indicator is closed before any popup on every path.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // A null applicant list counts as failure: only the failure popup shows and
                    // nothing is emitted.
                    if (listFriendApplicant == null)
                    {
                        ShowApprovalFailedPopup();
                    }
                    else
                    {
                        ShowApprovalSuccessPopup();
                        _onApprovalSubject.OnNext(Tuple.Create(listFriendApplicant, friendCount));
                    }
                }, ex =>
                {
                    // On error the indicator is closed, an error popup shows the wrapped
                    // exception, and the exception is thrown again from the handler.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    Debug.Log("Get To" + ex.Message);
                    throw ex;
                })
                .AddTo(_parent);
        }

        private void RequestReject()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            FriendApplicantComponent.GetInstance()
                .DeleteApproval(new int[] { _friendID })
                .Subscribe(list =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // As with approval, a null list means failure and no reject event is emitted.
                    if (list == null)
                    {
                        ShowRejectFailedPopup();
                    }
                    else
                    {
                        ShowRejectSuccessPopup();
                        _onRejectSubject.OnNext(list);
                    }
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                })
                .AddTo(_parent);
        }

        private void ShowApprovalConfirmPopup()
        {
            // Only Button2 sends the request. The popup is closed on every selection.
            CommonPopupUtil.Open(FriendPopupIDList.APPROVAL_CONFIRM_POPUP_ID, _friendInformation.UserName, _parent, selectType =>
            {
                if (selectType == CommonPopup.SelectType.Button2)
                {
                    RequestApproval();
                }
                CommonPopupUtil.Close(_parent);
            });
        }
        private void ShowRejectConfirmPopup()
        {
            CommonPopupUtil.Open(FriendPopupIDList.REJECT_CONFIRM_POPUP_ID, _friendInformation.UserName, _parent, selectType =>
            {
                if (selectType == CommonPopup.SelectType.Button2)
                {
                    RequestReject();
                }
                CommonPopupUtil.Close(_parent);
            });
        }
        /// <summary>
        /// Shared by all four result popups, and any selection closes it.
        /// </summary>
        private void ShowResultPopup(int popupID)
        {
            CommonPopupUtil.Open(popupID, _friendInformation.UserName, _parent, selectType =>
            {
                CommonPopupUtil.Close(_parent);
            });
        }
        private void ShowApprovalSuccessPopup()
        {
            ShowResultPopup(FriendPopupIDList.APPROVAL_SUCCESS_POPUP_ID);
        }
        private void ShowApprovalFailedPopup()
        {
            ShowResultPopup(FriendPopupIDList.APPROVAL_FAILED_POPUP_ID);
        }
        private void ShowRejectSuccessPopup()
        {
            ShowResultPopup(FriendPopupIDList.REJECT_SUCCESS_POPUP_ID);
        }
        private void ShowRejectFailedPopup()
        {
            ShowResultPopup(FriendPopupIDList.REJECT_FAILED_POPUP_ID);
        }
    }
}
