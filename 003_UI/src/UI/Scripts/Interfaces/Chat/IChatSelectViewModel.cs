
/*
 * Chat partner selection: friend count, guild membership and member count, and separate slide
 * lists for friends and guild members.
 */
namespace UI.Scripts.Interfaces.Chat
{
    public interface IChatSelectViewModel
    {
        int FriendCount { get; }

        bool IsGuildJoin { get; }

        int GuildMemberCound { get; }

        ISlideListChatList1W4HViewModel FriendSlideListChatListViewModel { get; }

        ISlideListChatList1W4HViewModel GuildSlideListChatListViewModel { get; }
    }
}
