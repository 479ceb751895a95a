/*
 * Presents one search hit as a guild card. Guild details are read from the wrapped ListableGuild,
 * and the join status becomes two flags.
 */
using UI.Scripts.PageViewModels.Guild;

namespace Program.Scripts.Domains.Guild.GuildSearch
{
    public class SearchedGuild : IGuildCardData
    {
        private JoinStatusType _joinStatusType;
        private ListableGuild _listableGuild;
        private uint _entryId;

        public SearchedGuild(
            JoinStatusType joinStatusType, 
            ListableGuild listableGuild,
            uint entryId
            )
        {
            _joinStatusType = joinStatusType;
            _listableGuild = listableGuild;
            // None of the three fields is reassigned after construction; the entry ID is exposed
            // only through EntryId.
            _entryId = entryId;
        }

        public uint GuildID => _listableGuild.ID;
        
        /// <summary>
        /// HasScoutFromGuild sets IsScoutingMe and AlreadyRequestingJoin sets IAmRequestingJoin;
        /// any other status leaves both false.
        /// </summary>
        public bool IsScoutingMe => _joinStatusType.Equals(JoinStatusType.HasScoutFromGuild);
        public string IconResourceID => _listableGuild.IconResourceID;
        public string Name => _listableGuild.Name;

        public string MasterName => _listableGuild.MasterName;
        public uint TotalMemberCount => _listableGuild.TotalMemberCount;
        public bool IAmRequestingJoin => _joinStatusType.Equals(JoinStatusType.AlreadyRequestingJoin);
        public uint EntryId => _entryId;
    }
}
