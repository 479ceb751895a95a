/*
 * Holds the state and actions of one card in the friend list. Two boolean reactive properties feed
 * the view's send and receive greeting buttons. Two subjects report results outward: a friend ID
 * when a friend is removed, and a newly fetched friend list after a greeting is sent or received.
 * Each action shows a short loading overlay while a server call runs through FriendComponent or
 * GreetingComponent, then shows a result popup on the Component passed in as parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.Greeting;
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Friend;
using Program.Scripts.Domains.Friend.Greeting;
using UI.Scripts.Popup;
using Program.Scripts.Exceptions;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup.CommonPopup;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendMainViewModel : IFriendListCardFriendMainViewModel
    {
        private IFriendInformationViewModel _friendInformation;
	    private Component _parent;
        private readonly BoolReactiveProperty _isSendGreetedButton = new BoolReactiveProperty();
        private readonly BoolReactiveProperty _isReceiveGreetedButton = new BoolReactiveProperty();
        /// <summary>
        /// Emits the raw int value of a removed friend's ID, either after the server confirms a
        /// delete or when UpdateViewAfterDeleteFriend is called from outside.
        /// </summary>
        private readonly Subject<int> _onFriendDeleteSubject = new Subject<int>();
        /// <summary>
        /// Carries the whole friend list fetched after a greeting action, not just this friend's
        /// entry.
        /// </summary>
        private readonly Subject<List<Friend>> _onUpdateListViewSubject = new Subject<List<Friend>>();

        /// <summary>
        /// The two flags are set only here, so this card's greeting button states do not change
        /// after construction.
        /// </summary>
        public FriendListCardFriendMainViewModel(IFriendInformationViewModel friendInformation, bool canSendGreeting, bool canReceiveGreeting, Component parent)
        {
            _friendInformation = friendInformation;
	        _parent = parent;
            _isSendGreetedButton.Value = canSendGreeting;
            _isReceiveGreetedButton.Value = canReceiveGreeting;
        }
        
        public IFriendInformationViewModel FriendInformationViewModel => _friendInformation;
        public IReadOnlyReactiveProperty<bool> IsSendGreetedButton => _isSendGreetedButton;
        public IReadOnlyReactiveProperty<bool> IsReceiveGreetedButton => _isReceiveGreetedButton;
        
        public IObservable<int> OnFriendDeleteAsObservable()
        {
            return _onFriendDeleteSubject;
        }
        
        public IObservable<List<Friend>> OnUpdateListViewAsObservable()
        {
            // AsObservable hides the subject, so subscribers can listen but cannot push values
            // into it.
            return _onUpdateListViewSubject.AsObservable();
        }

        public void UpdateViewAfterDeleteFriend(ID friendID)
        {
            _onFriendDeleteSubject.OnNext(friendID.Value);
        }

        public void OnClickFriendDeleteButton()
        {
            // The friend's user name goes into the confirmation popup; the callback receives the
            // button or close action that was chosen.
            CommonPopupUtil.Open(FriendPopupIDList.DELETE_FRIEND_CONFIRM_POPUP_ID, _friendInformation.UserName, _parent,
                select =>
                {
	                // The popup is closed first on every selection, including the selections that
	                // go on to delete.
	                CommonPopupUtil.Close(_parent);
                    // Any selection other than Button2 or the close action confirms the delete,
                    // for example Button1.
                    if (select != CommonPopup.SelectType.Button2 && select != CommonPopup.SelectType.Close)
                    {
                        GameObject shortLoadingObject =  LoadingShortTransition.StartLoading(isBackgroundTransparent: true);
                        FriendComponent.GetInstance().DeleteFriend(_friendInformation.FriendID.Value).Subscribe(_ =>
                        {
                            // The ID is emitted before the overlay ends; on failure only the
                            // overlay is removed and no subject fires.
                            _onFriendDeleteSubject.OnNext(_friendInformation.FriendID.Value);
                            LoadingShortTransition.EndLoading(shortLoadingObject);
                        }, ex =>
                        {
                            LoadingShortTransition.EndLoading(shortLoadingObject);
                        });
                    }
                });
        }
        
         public void OnClickSendGreetedButton()
        {
            GameObject shortLoadingObject =  LoadingShortTransition.StartLoading(isBackgroundTransparent: true);
            // The API takes an array of IDs, so a one-element array greets just this friend; AddTo
            // disposes the outer subscription when _parent's GameObject is destroyed.
            GreetingComponent.GetInstance().SendGreeting(new []{_friendInformation.FriendID.Value})
                .Subscribe(result =>
                {
                    //挨拶送信後にボタンが押せなくする
                    FriendComponent.GetInstance().GetList().Subscribe(list =>
                    {
                        // The overlay stays up through the second call that re-fetches the list,
                        // and is cleared before the list is emitted and the popup shows.
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        _onUpdateListViewSubject.OnNext(list);

                        // Success shows the AP before and after recovery, AlreadyMaxAPSend gets
                        // its own popup, and every other result type falls to the generic failure
                        // popup.
                        switch (result.Type)
                        {
                            case GreetingResultType.Success:
                                FriendPopup.ShowSendGreetingSuccessPopup(
                                    _parent,
                                    _friendInformation.UserName,
                                    result.BeforeRecoverAP, 
                                    result.AfterRecoverAP);
                                
                                break;
                            case GreetingResultType.AlreadyMaxAPSend:
                                FriendPopup.ShowSendGreetingAPFailedPopup(_parent);
                                break;
                            default:
                                FriendPopup.ShowSendGreetingFailedPopup(_parent);
                                break;
                        }
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        throw ex;
                    });
                }, e =>
                {
                    // A failed send skips the list refresh and goes straight to the generic
                    // failure popup.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    FriendPopup.ShowSendGreetingFailedPopup(_parent);
                })
                .AddTo(_parent);
        }
        
         //アクションポイント受取ボタン
         // ReSharper disable once InconsistentNaming
        public void OnClickReceiveGreetedButton()
        {
            GameObject shortLoadingObject =  LoadingShortTransition.StartLoading(isBackgroundTransparent: true);
            GreetingComponent.GetInstance().ReceiveGreeting(new []{_friendInformation.FriendID.Value})
                .Subscribe(result =>
                {
                    //アクションポイント受取後にボタンが押せなくする
                    FriendComponent.GetInstance().GetList().Subscribe(list =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        _onUpdateListViewSubject.OnNext(list);

                        // Unlike the send path, Unknown and IncapabilityReceivable open an error
                        // popup that carries the numeric code from result.Error, while other
                        // non-success types get the plain failure popup.
                        switch (result.Type)
                        {
                            case GreetingResultType.Success:
                                FriendPopup.ShowReceiveGreetingResultSuccessPopup(
                                    _parent,
                                    _friendInformation.UserName,
                                    result.BeforeRecoverAP,
                                    result.AfterRecoverAP);
                                break;
                            case GreetingResultType.AlreadyMaxAPReceive:
                                FriendPopup.ShowReceiveGreetingAPFailedPopup(_parent);
                                break;
                            case GreetingResultType.Unknown:
                            case GreetingResultType.IncapabilityReceivable:
	                            ErrorPopupController.ShowErrorPopup(new FriendOperationException("フレンドからの挨拶の取得が失敗しました","FriendListCardFriendMainViewModel.cs"), (int)result.Error.Code);
                                break;
                            default:
                                FriendPopup.ShowReceiveGreetingResultFailedPopup(_parent);
                                break;
                        }
                    }, ex =>
                    {
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        throw ex;
                    });
                }, e =>
                {
                    // As with sending, a failed receive skips the refresh and shows the plain
                    // failure popup.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    FriendPopup.ShowReceiveGreetingResultFailedPopup(_parent);
                })
                .AddTo(_parent);
        }
    }
}
