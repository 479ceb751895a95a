/*
 * Drives one friend-search result card. It picks the card's starting display state from the search
 * result's flags, and turns each button tap into a confirm popup whose Button2 starts a server
 * call. Each call (send request, cancel own request, approve, reject) shows a short loading
 * overlay and ends it on completion or error. It then shows a result popup and pushes the target's
 * game user ID through a subject that outer code observes. For send and approve, that push also
 * carries the refreshed friend-list count. The IDs copied in the constructor are reused by every
 * later call, and every network subscription is tied to the parent component's lifetime through
 * AddTo.
 */
using System;
using System.Linq;
using DG.Tweening;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.FriendApplicant;
using Program.Scripts.Domains.Friend.SearchUser;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.PageTransitions;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendSearchViewModel : IFriendListCardFriendSearchViewModel

    {
        /// <summary>
        /// Each popup body is a format string with a single {0} slot, filled with the user name
        /// from the friend information view model; the color tags are rich-text markup around that
        /// name.
        /// </summary>
        private const string REQUEST_CONFIRM_POPUP_TEXT = "<color=yellow>{0}</color>さんに\nフレンド申請を行ってよろしいでしょうか？";
        private const string REQUEST_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんへの\nフレンド申請が成功しました！";
        private const string REQUEST_FAILED_POPUP_TEXT = "<color=yellow>{0}</color>さんへの\nフレンド申請に失敗しました。";

        private const string REQUEST_CANCEL_CONFIRM_POPUP_TEXT =
            "<color=yellow>{0}</color>さんに\n送っているフレンド申請を取り消してもよろしいでしょうか？";

        private const string REQUEST_CANCEL_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんの\nフレンド申請取り消しに成功しました。";

        private const string REQUEST_APPROVAL_CONFIRM_POPUP_TEXT = "<color=yellow>{0}</color>さんからの\nフレンド申請を承認しますか？";
        private const string REQUEST_APPROVAL_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんと\nフレンドになりました！";
        private const string REQUEST_REJECT_CONFIRM_POPUP_TEXT = "<color=yellow>{0}</color>さんからの\nフレンド申請を拒否しますか？";
        private const string REQUEST_APPROVAL_FAILED_POPUP_TEXT = "<color=yellow>{0}</color>さんが\n承認を受けられない状態であったため\nフレンド申請に失敗しました。\n<color=yellow>※該当のフレンド申請は自動的に却下されます</color>";
        private const string REQUEST_REJECT_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんの\nフレンド申請を拒否しました。";
        
        // 画面表示内容
        private IFriendInformationViewModel _friendInformation;
        /// <summary>
        /// The card's current mode is set once from the search flags and later changed only by a
        /// successful request, which moves it to SentRequest; bound views see each change
        /// reactively.
        /// </summary>
        private IReactiveProperty<FriendListCardFriendSearchState> _state;

        /// <summary>
        /// Request and approve emit (game user ID, friend count after the call), while cancel and
        /// reject emit only the game user ID.
        /// </summary>
        private Subject<Tuple<int, int>> _onRequestSubject;
        private Subject<int> _onCancelSubject;
        private Subject<Tuple<int, int>> _onApproveSubject;
        private Subject<int> _onCancelApproveSubject;

        /// <summary>
        /// The network subscriptions are added to this component with AddTo, so they are disposed
        /// when it is destroyed.
        /// </summary>
        private Component _parent;
        /// <summary>
        /// Three IDs are read in the constructor. _applyingFriendID is used only by the cancel
        /// call. _approvalPendingFriendID is passed to both approve and reject. _gameUserID is sent
        /// by the request and approve calls and reported in every event.
        /// </summary>
        private int _gameUserID;
        private int _applyingFriendID;
        private int _approvalPendingFriendID;
        

        public FriendListCardFriendSearchViewModel(
            IFriendInformationViewModel friendInformation,
            SearchUser searchUser,
            Component parent
        )
        {
            // The subjects are created first, so the observable accessors never hand out null even
            // before any call is made.
            _onRequestSubject = new Subject<Tuple<int, int>>();
            _onCancelSubject = new Subject<int>();
            _onApproveSubject = new Subject<Tuple<int, int>>();
            _onCancelApproveSubject = new Subject<int>();
            
            _friendInformation = friendInformation;
            // Only these values are copied out of searchUser and the object itself is not kept, so
            // later changes to it do not reach this card.
            _gameUserID = searchUser.GameUser.ID.Value;
            _applyingFriendID = searchUser.ApplyingFriendID;
            _approvalPendingFriendID = searchUser.ApprovalPendingFriendID;
            _parent = parent;

            // The starting state depends only on the two flags given here; see GetDisplayState for
            // the mapping.
            _state = GetDisplayState(searchUser.IsRequest, searchUser.IsApproval);
            
        }
        
        public IFriendInformationViewModel FriendInformationViewModel => _friendInformation;
        public IReactiveProperty<FriendListCardFriendSearchState> State => _state;



        /// <summary>
        /// The subjects are returned directly, and since a Subject does not replay, a subscriber
        /// only receives events raised after it subscribes.
        /// </summary>
        public IObservable<Tuple<int, int>> OnRequestAsObservable()
        {
            return _onRequestSubject;
        }

        /// <summary>
        /// This fires after the user's own sent request is deleted. Rejecting an incoming request
        /// is reported through OnCancelFriendApproveAsObservable instead.
        /// </summary>
        public IObservable<int> OnRejectAsObservable()
        {
            return _onCancelSubject;
        }
        
        public IObservable<Tuple<int, int>> OnApproveAsObservable()
        {
            return _onApproveSubject;
        }

        public IObservable<int> OnCancelFriendApproveAsObservable()
        {
            return _onCancelApproveSubject;
        }

        ///
        /// ボタンタップ時のメソッド
        /// 
        public void OnClickFriendRequestButton()
        {
            // A tap only opens a confirm popup; the request itself starts in DoFriendRequest once
            // Button2 is chosen there.
            ShowRequestConfirmPopup();
        }
        public void OnClickCancelFriendRequestButton()
        {
            ShowCancelConfirmPopup();
        }
        public void OnClickFriendApproveButton()
        {
            ShowApprovalConfirmPopup();
            
        }
        public void OnClickCancelFriendApproveButton()
        {
            ShowRejectConfirmPopup();
        }

        /// <summary>
        /// Example: isRequest true and isApproved true gives ReceiveRequest; isRequest true alone
        /// gives SendRequest; isRequest false gives SentRequest whatever isApproved is.
        /// </summary>
        private IReactiveProperty<FriendListCardFriendSearchState> GetDisplayState(bool isRequest, bool isApproved)
        {
            
            if (isRequest && isApproved)
            {
                return new ReactiveProperty<FriendListCardFriendSearchState>(
                    FriendListCardFriendSearchState.ReceiveRequest);
            }else if (isRequest)
            {
                return new ReactiveProperty<FriendListCardFriendSearchState>(
                    FriendListCardFriendSearchState.SendRequest);
            }
            else
            {
                return new ReactiveProperty<FriendListCardFriendSearchState>(
                    FriendListCardFriendSearchState.SentRequest);
            }
        }

        // フレンド申請リクエスト
        private void DoFriendRequest()
        {
            // The handle from StartLoading must reach EndLoading on every path, which is why the
            // success, failure and error branches below each end it.
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // PostApplicant emits a success flag. ContinueWith then fetches the friend list, and
            // Select pairs the flag with that list so both arrive in one item.
            FriendApplicantComponent.GetInstance()
                .PostApplicant(_gameUserID)
                .ContinueWith((isSuccess) => FriendComponent.GetInstance().GetList().Select((listFriend)=>
                    Tuple.Create(isSuccess, listFriend)
                ))
                .Subscribe((item =>
                {
                    var isSuccess = item.Item1;
                    // The count is taken from the list fetched after the post, so it reflects the
                    // server state following the request.
                    var friendCount = item.Item2.Count;
                    if (isSuccess)
                    {
                        ShowRequestSuccessPopup();
                        // On success the card switches to SentRequest before observers are
                        // notified, so a handler reading State already sees the new mode.
                        _state.Value = FriendListCardFriendSearchState.SentRequest;
                        
                        // After notifying, the applicant list is reloaded. The loading overlay
                        // stays up until that reload either completes or fails.
                        _onRequestSubject.OnNext(Tuple.Create(_gameUserID, friendCount));
                        FriendApplicantComponent.GetInstance().GetApplicantList().Subscribe(x =>
                        {
                            LoadingShortTransition.EndLoading(shortLoadingObject);
                        }, reloadEx =>
                        {
                            LoadingShortTransition.EndLoading(shortLoadingObject);
                        }).AddTo(_parent);
                    }
                    else
                    {
                        // A false flag still notifies observers with the same tuple, but the state
                        // is left unchanged and the failure popup is shown.
                        _onRequestSubject.OnNext(Tuple.Create(_gameUserID, friendCount));
                        LoadingShortTransition.EndLoading(shortLoadingObject);
                        ShowRequestFailedPopup();
                    }
                    
                }), ex =>
                {
                    // The error path closes the overlay, shows an error popup wrapping the
                    // exception, and then rethrows the exception from the handler.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                }).AddTo(_parent);
        }
        
        // 申請キャンセルリクエスト
        private void DoFriendRequestCancel()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // DeleteApplicants takes an array, so the single sent request ID is wrapped in a
            // one-element array.
            FriendApplicantComponent.GetInstance()
                .DeleteApplicants(new[] { _applyingFriendID })
                .Subscribe((list) =>
                {
                    // The emitted list is not inspected; any emission is treated as a successful
                    // cancel.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ShowRequestCancelResultPopup();
                    _onCancelSubject.OnNext(_gameUserID);
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                }).AddTo(_parent);
        }
        
        private void RequestApproval()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // PostApproval gets parallel one-element arrays: the game user ID and the matching
            // pending request ID.
            FriendApplicantComponent.GetInstance()
                .PostApproval(new[] { _gameUserID }, new[] { _approvalPendingFriendID })
                .ContinueWith( (listFriendApplicant) => FriendComponent.GetInstance().GetList().Select((listFriend)=>
                    Tuple.Create(listFriendApplicant, listFriend)
                ))
                .Subscribe((item =>
                {
                    var listFriendApplicant = item.Item1;
                    var friendCount = item.Item2.Count;
                    // The overlay ends before the null check here, so both outcomes show their
                    // popup with loading already closed.
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // 申請中のプレイヤー一覧に見つからなかった場合はNullが帰ってくる
                    if (listFriendApplicant == null)
                    {
                        // The failure popup's text says the request will be dismissed. No subject
                        // fires and the card state is left as it was.
                        ShowApprovalFailedPopup();
                    }
                    else
                    {
                        ShowApprovalSuccessPopup();
                        // Observers get the friend count fetched after approval, so it already
                        // includes the new friend if the server added them.
                        _onApproveSubject.OnNext(Tuple.Create(_gameUserID, friendCount));
                        
                    }
                    
                }), ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    // The exception message is logged after the error popup is shown and before it
                    // is rethrown.
                    Debug.Log("Get To"+ex.Message);
                    throw ex;
                }).AddTo(_parent);
        }                        
        
        // 申請却下リクエスト
        private void RequestReject()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();
            // Rejecting needs only the pending request ID and does not send the game user ID.
            FriendApplicantComponent.GetInstance()
                .DeleteApproval(new[] { _approvalPendingFriendID })
                .Subscribe((list) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // 申請中のプレイヤー一覧に見つからなかった場合はNullが帰ってくる
                    if (list == null)
                    {
                        // As with approval, a null result shows only the failure popup and raises
                        // no event.
                        ShowRejectFailedPopup();
                    }
                    else
                    {
                        ShowRejectSuccessPopup();
                        
                        // Reject observers receive the game user ID only after the success popup
                        // has been requested.
                        _onCancelApproveSubject.OnNext(_gameUserID);
                    }
                    
                    
                }, ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new FriendOperationException(ex));
                    throw ex;
                }).AddTo(_parent);
        }
        
        // フレンド申請ポップアップ表示
        private void ShowRequestConfirmPopup()
        {
            // Each confirm popup follows the same steps: fetch the common popup by ID, set its
            // body text, then subscribe to the button it reports.
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.REQUEST_CONFIRM_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_CONFIRM_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REQUEST_CONFIRM_POPUP_ID).Subscribe(
                selectType =>
                {
                    // Only Button2 confirms the action; any other selection just closes the popup.
                    if(selectType == SelectType.Button2)
                    {
                        DoFriendRequest();
                    }          
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }

        // 申請キャンセルポップアップ表示 
        private void ShowCancelConfirmPopup()
        {
            // This follows the same confirm pattern, with Button2 starting the deletion of the
            // request this user sent.
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.CONFIRM_FRIEND_REQUEST_CANCEL_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_CANCEL_CONFIRM_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.CONFIRM_FRIEND_REQUEST_CANCEL_POPUP_ID).Subscribe(
                type =>
                {
                    if(type == SelectType.Button2)
                    {
                        DoFriendRequestCancel();
                    }          
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }

        /// 申請承認ポップアップ表示 
        private void ShowApprovalConfirmPopup()
        {
            // This follows the same confirm pattern, with Button2 starting approval of the
            // incoming request.
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.APPROVAL_CONFIRM_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_APPROVAL_CONFIRM_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.APPROVAL_CONFIRM_POPUP_ID).Subscribe(
                type =>
                {
                    if(type == SelectType.Button2)
                    {
                        RequestApproval();
                    }          
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        /// 申請却下ポップアップ表示 
        private void ShowRejectConfirmPopup()
        {
            // This follows the same confirm pattern, with Button2 starting rejection of the
            // incoming request.
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.REJECT_CONFIRM_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_REJECT_CONFIRM_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REJECT_CONFIRM_POPUP_ID).Subscribe(
                type =>
                {
                    if(type == SelectType.Button2)
                    {
                        RequestReject();
                    }         
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請成功ポップアップ表示
        private void ShowRequestSuccessPopup()
        {
            // Result popups take no action; pressing any button only closes them.
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.REQUEST_SUCCESS_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_SUCCESS_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REQUEST_SUCCESS_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請失敗ポップアップ表示
        private void ShowRequestFailedPopup()
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.REQUEST_FAILD_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_FAILED_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REQUEST_FAILD_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請キャンセル成功ポップアップ表示
        private void ShowRequestCancelResultPopup()
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.RESULT_FRIEND_REQUEST_CANCEL_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_CANCEL_SUCCESS_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.RESULT_FRIEND_REQUEST_CANCEL_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請承認成功ポップアップ表示
        private void ShowApprovalSuccessPopup()
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.APPROVAL_SUCCESS_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_APPROVAL_SUCCESS_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.APPROVAL_SUCCESS_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請承認失敗ポップアップ表示
        private void ShowApprovalFailedPopup()
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.APPROVAL_FAILED_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_APPROVAL_FAILED_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.APPROVAL_FAILED_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請拒否成功ポップアップ表示
        private void ShowRejectSuccessPopup()
        {
            var popup = PopupController.Instance.GetCommonPopupTransition(FriendPopupIDList.REJECT_SUCCESS_POPUP_ID);
            popup.Config.BodyText = string.Format(REQUEST_REJECT_SUCCESS_POPUP_TEXT, _friendInformation.UserName);
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REJECT_SUCCESS_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
        
        // フレンド申請拒否失敗ポップアップ表示
        private void ShowRejectFailedPopup()
        {
            // Unlike the other result popups, this one fetches no transition and sets no body
            // text; it only subscribes so that any button closes it.
            PopupController.Instance.ObservableCommonPopupSelectButton(FriendPopupIDList.REJECT_FAILED_POPUP_ID).Subscribe(
                type =>
                {           
                    PopupController.Instance.CloseStartAsCoroutine();  
                } );
        }
    }
}
