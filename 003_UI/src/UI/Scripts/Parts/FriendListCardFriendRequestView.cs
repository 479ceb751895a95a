/*
 * Binds a card for a friend request this user has sent. It creates a fresh friend information
 * block under its node and binds it with the request view model in the third slot. It shows the
 * last login text once and forwards the cancel button to the view model.
 */
using System;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class FriendListCardFriendRequestView : MonoBehaviour
    {

        [SerializeField]
        Button _cancelRequestButton; //申請取り消しボタン
        
        [SerializeField]
        GameObject _friendInformationViewNode; 
        
        [SerializeField] 
        FriendInformationViewModel _friendInformation; 

        [SerializeField]
        Text _lastLoginView;
        
        public void Bind(IFriendListCardFriendRequestViewModel friendListCardFriendRequestViewModel)
        {
            var requestSubPage = new PageViewModels.Friend.FriendListCardFriendViewModel(null,null,friendListCardFriendRequestViewModel, null);
            // Passing false keeps the prefab's local layout under the parent; each Bind call adds
            // another copy.
            var friendInformation = Instantiate(_friendInformation, _friendInformationViewNode.transform, false);
            friendInformation.Bind(friendListCardFriendRequestViewModel.FriendInformation, requestSubPage);
            _lastLoginView.text = friendInformation.GetLastLoginTimeText();

            _cancelRequestButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    friendListCardFriendRequestViewModel.OnClickCancelFriendRequestButton();
                });
        }
    }
}
