/*
 * Drives cancelling a friend request that this user sent. A click opens a confirmation popup.
 * Choosing Button2 asks FriendApplicantComponent to delete the request for _friendId under a short
 * loading overlay. A success popup then follows, and when the server returns an updated applicant
 * list, that list is emitted to subscribers. Both popups are fetched from PopupController by ID
 * and get their body text filled with the friend's name before their select stream is subscribed.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendRequestViewModel : IFriendListCardFriendRequestViewModel
    {
        /// <summary>
        /// {0} is replaced by the friend's user name, shown in yellow by a rich text color tag; the
        /// \n splits the message over two lines.
        /// </summary>
        private const string REQUEST_CANCEL_CONFIRM_POPUP_TEXT = "<color=yellow>{0}</color>さんに\n送っているフレンド申請を取り消してもよろしいでしょうか？";
        private const string REQUEST_CANCEL_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんの\nフレンド申請取り消しに成功しました。";
        
        private Subject<List<FriendApplicant>> _onClickCancelFriendRequestSubject = new Subject<List<FriendApplicant>>();
        /// <summary>
        /// The ID sent to the delete call comes from this constructor argument, not from the
        /// information view model.
        /// </summary>
        private int _friendId;

        private IFriendInformationViewModel _friendInfomation;
        private Component _parent;
        
        //申請取り消し文
        private string _requestDeleteFriendName;
        
        public FriendListCardFriendRequestViewModel(IFriendInformationViewModel friendInfomation, int friendId , Component parent)
        {
            _friendInfomation = friendInfomation;
            _friendId = friendId;
            _parent = parent;
        }

        public IFriendInformationViewModel FriendInformation => _friendInfomation;

        public IObservable<List<FriendApplicant>> OnClickCancelFriendRequestAsObservable()
        {
            return _onClickCancelFriendRequestSubject;
        }
        
        //申請取り消しボタン
        public void OnClickCancelFriendRequestButton()
        {
            ShowConfirmPopup();
        }

        private void ShowRequestCancelResultPopup()
        {

            // Only the body text is set; any button on the result popup just closes it.
            CommonPopupTransition commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.RESULT_FRIEND_REQUEST_CANCEL_POPUP_ID);
            commonPopupTransition.Config.BodyText = string.Format(REQUEST_CANCEL_SUCCESS_POPUP_TEXT, _friendInfomation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.RESULT_FRIEND_REQUEST_CANCEL_POPUP_ID)
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
        }

        private void RequestDeleteApplicants()
        {
            GameObject shortLoadingObject =  LoadingShortTransition.StartLoading(isBackgroundTransparent: true);
            // The call takes an array, so passing one ID cancels just this request.
            FriendApplicantComponent.GetInstance().DeleteApplicants(new []{_friendId})
                .Subscribe(list =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // A null list still counts as success, so the result popup shows in both
                    // branches and only the emission depends on the list.
                    if (list != null)
                    {
                        //成功した際のポップアップを表示し、成功した際にApplicantのリストを更新
                        ShowRequestCancelResultPopup();
                        _onClickCancelFriendRequestSubject.OnNext(list);
                    }
                    else
                    {
                        //リストが更新できなくても更新処理は行えるのでポップアップは出す
                        ShowRequestCancelResultPopup();
                    }
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
	                // Failures go to the shared error popup with code 0 rather than to a
	                // friend-specific popup.
	                ErrorPopupController.ShowErrorPopup(ex, 0);
                }).AddTo(_parent);
        }

        private void ShowConfirmPopup()
        {
            CommonPopupTransition commonPopupTransition = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.CONFIRM_FRIEND_REQUEST_CANCEL_POPUP_ID);
            commonPopupTransition.Config.BodyText = string.Format(REQUEST_CANCEL_CONFIRM_POPUP_TEXT, _friendInfomation.UserName);
            //PopupのObservableの購読
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.CONFIRM_FRIEND_REQUEST_CANCEL_POPUP_ID)
                .Subscribe(type =>
                {
                    // Only Button2 confirms. Every selection then closes the popup, and when
                    // confirmed, the delete request has already started by that point.
                    if (type == CommonPopup.SelectType.Button2)
                    {
                        RequestDeleteApplicants();
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                });
        }
    }
}
