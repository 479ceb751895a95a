/*
 * Exposes another user's profile fields, each read from the stored UserInformation on every
 * access. It also looks up, once at construction, the friend record ID linked to that user in the
 * given friend list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Friend.SubPage;

namespace UI.Scripts.PageViewModels.Friend
{
    public class OtherUserBasicDataViewModel : IOtherUserBasicDataViewModel
    {
        List<Program.Scripts.Domains.Friend.Friend> _friendList { get; }
        UserInformation _otherUserInformation { get; }

        public OtherUserBasicDataViewModel(UserInformation otherUserInformation, List<Program.Scripts.Domains.Friend.Friend> friendList)
        {
            _otherUserInformation = otherUserInformation;
            _friendList = friendList;
            // Takes the first friend whose game user ID equals the other user's ID. If none
            // matches, FriendID holds the default value of the ID type.
            FriendID = _friendList
                .Where(d => d.GameUser.ID == _otherUserInformation.UserBasicInformation.UserID)
                .Select(d => d.ID)
                .FirstOrDefault();
        }

        public string CharacterResourceID => _otherUserInformation.CharacterResourceID.Value;
        public string IconResourceID => _otherUserInformation.UserBasicInformation.IconResourceID;
        public string Name => _otherUserInformation.UserBasicInformation.Name;
        public int Rank => _otherUserInformation.UserBasicInformation.Rank;
        public DateTime LastLogin => _otherUserInformation.UserBasicInformation.LastLoginDate;
        public Program.Scripts.Domains.Friend.ID FriendID { get; }
    }
}
