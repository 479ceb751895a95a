/*
 * Wraps an IGuildCardData so that the card view and the guild-information view can read its icon,
 * name, master name and member count through their interfaces.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice
{
    public class GuildCardDataViewModel : IGuildCardDataViewModel, IGuildInformationViewModel
    {
        public GuildCardDataViewModel(IGuildCardData guildCardData)
        {
            _guildCardData = guildCardData;
        }

        IGuildCardData _guildCardData
        {
            get;
        }

        public string IconResourceID
        {
            get
            {
                return _guildCardData.IconResourceID;
            }
        }

        public string Name
        {
            get
            {
                return _guildCardData.Name;
            }
        }

        public GuildPost Post
        {
            get
            {
                // Post does not come from the card data: it returns GuildPost.Master for every
                // guild.
                return GuildPost.Master;
            }
        }

        public string MasterName
        {
            get
            {
                return _guildCardData.MasterName;
            }
        }

        public uint MemberNumber
        {
            get
            {
                // MemberNumber is taken directly from the card data's TotalMemberCount.
                return _guildCardData.TotalMemberCount;
            }
        }

        public IGuildInfoOfficeViewModel GuildInfoOfficeViewModel {get; }

        public void OnClickOtherGuildButton()
        {
            
        }

    }
}
