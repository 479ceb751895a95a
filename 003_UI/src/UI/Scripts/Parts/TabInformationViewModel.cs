/*
 * Plain data for a chat tab: its chat type, user name and guild name.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Parts
{
    public class TabInformationViewModel : ITabInformationViewModel
    {
        public TabInformationViewModel(ChatListPartsType type, string userName, string guildName)
        {
            ChatType = type;
            UserName = userName;
            GuildName = guildName;
        }

        public ChatListPartsType ChatType { get; }
        public string UserName { get; private set; }
        public string GuildName { get; }

        public void UpdateUserName(string userName)
        {
            // Only the user name can change after construction. It is a plain property with no
            // notification, so readers must fetch it again to see the update.
            UserName = userName;
        }
    }
}
