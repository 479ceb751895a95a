/*
 * Builds the friend and guild-member chat target lists, each as a slide-list view model created
 * with the flag set to true. Its counts are read live from the stored collections.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    using Friend = Program.Scripts.Domains.Friend.Friend;
    public class ChatSelectViewModel : IChatSelectViewModel
    {
        private readonly IGuildMembers _guildMembers;
        private readonly List<Friend> _friendList;

        public ChatSelectViewModel(IGuildMembers guildMembers, List<Friend> friendList)
        {
            _guildMembers = guildMembers;
            _friendList = friendList;
            FriendSlideListChatListViewModel = new SlideListChatList1W4HViewModel(_friendList, true);
            GuildSlideListChatListViewModel = new SlideListChatList1W4HViewModel(_guildMembers, true);
        }

        public int FriendCount => _friendList.Count;

        /// <summary>
        /// A guild ID of 0 counts as not joined.
        /// </summary>
        public bool IsGuildJoin => _guildMembers.GetGuildID() != 0;

        public int GuildMemberCound => _guildMembers.Count;

        public ISlideListChatList1W4HViewModel FriendSlideListChatListViewModel { get; }
        public ISlideListChatList1W4HViewModel GuildSlideListChatListViewModel { get; }
    }
}
