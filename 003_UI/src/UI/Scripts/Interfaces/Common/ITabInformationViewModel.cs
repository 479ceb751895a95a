/*
 * Exposes a ChatListPartsType and guild and user names; UpdateUserName is the only declared way to
 * change the name.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Common
{
    public interface ITabInformationViewModel
    {
        ChatListPartsType ChatType { get; }
        string GuildName { get; }
        string UserName { get; }
        
        void UpdateUserName(string userName);
    }
}
