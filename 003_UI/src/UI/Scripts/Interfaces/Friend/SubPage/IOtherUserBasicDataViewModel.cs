/*
 * Basic profile data for another user: character and icon resource IDs, name, rank, Friend-domain
 * ID and last login time.
 */
using System;
using Program.Scripts.Domains.Friend;

namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IOtherUserBasicDataViewModel
    {
        string CharacterResourceID { get; }
        string IconResourceID { get; }
        string Name { get; }
        int Rank { get; }
        ID FriendID { get; }
        DateTime LastLogin { get; }
    }
}
