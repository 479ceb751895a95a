/*
 * Card for an existing friend: friend information, reactive flags for the send-greeting and
 * receive-greeting buttons with their taps, and a delete tap. Two observables emit an int on
 * deletion and a refreshed Friend list. UpdateViewAfterDeleteFriend takes the removed friend's ID.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend;
using UniRx;

namespace UI.Scripts.Interfaces.Friend
{
    public interface IFriendListCardFriendMainViewModel
    {
        IFriendInformationViewModel FriendInformationViewModel { get; }
        IReadOnlyReactiveProperty<bool> IsSendGreetedButton { get; }
        IReadOnlyReactiveProperty<bool> IsReceiveGreetedButton { get; }
        IObservable<int> OnFriendDeleteAsObservable();
        /// <summary>
        /// Qualified because Friend names both the namespace and the type here.
        /// </summary>
        IObservable<List<Program.Scripts.Domains.Friend.Friend>> OnUpdateListViewAsObservable();
        void UpdateViewAfterDeleteFriend(ID friendID);
        void OnClickFriendDeleteButton();
        void OnClickSendGreetedButton();
        void OnClickReceiveGreetedButton();
    }
}
