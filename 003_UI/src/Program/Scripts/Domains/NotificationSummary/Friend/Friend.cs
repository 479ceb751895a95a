/*
 * Holds the two friend-related badge flags as reactive properties and exposes each only as an
 * observable. A subscriber gets the current value at once and any later change after that.
 * NotificationSummary.Make builds this object from the server flags.
 */
using System;
using UniRx;

namespace Program.Scripts.Domains.NotificationSummary.Friend
{
    public class Friend
    {
        private BoolReactiveProperty _friendRequestIsComming;
        private BoolReactiveProperty _existsReceivableCheer;

        public Friend(bool friendRequestIsComming, bool existsReceivableCheer)
        {
            _friendRequestIsComming = new BoolReactiveProperty(friendRequestIsComming);
            _existsReceivableCheer = new BoolReactiveProperty(existsReceivableCheer);
        }

        public IObservable<bool> OnFriendRequestIsComming()
        {
            return _friendRequestIsComming;
        }

        public IObservable<bool> OnExistsReceivableCheer()
        {
            return _existsReceivableCheer;
        }
    }
}
