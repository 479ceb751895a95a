/*
 * Adapts a ListableGuild plus a join-entry ID to IGuildCardData, so a guild the user applied to
 * can be shown on a card; every property reads through to the wrapped guild on each access.
 */
using UI.Scripts.PageViewModels.Guild;

namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    /// <summary>
    /// ギルドの参加申請から取り扱う情報
    /// </summary>
    
    public class EntryInfoOfGuild : IGuildCardData
    {
        /// <summary>
        /// The join-entry ID, kept apart from GuildID, which comes from the wrapped guild.
        /// </summary>
        public int ID;
        private ListableGuild _listableGuild;
        public EntryInfoOfGuild(int ID, ListableGuild listableGuild)
        {
            this.ID = ID;
            _listableGuild = listableGuild;
        }

        /// <summary>ギルドID</summary>
        public ulong GuildID { get { return _listableGuild.ID; } }

        /// <summary>アイコンリソースID</summary>
        public string IconResourceID { get { return _listableGuild.IconResourceID; } }
        /// <summary>ギルド名</summary>
        public string Name { get { return _listableGuild.Name; } }

        /// <summary>ギルドマスター名</summary>
        public string MasterName { get { return _listableGuild.MasterName; } }

        /// <summary>メンバー数</summary>
        public uint TotalMemberCount { get { return _listableGuild.TotalMemberCount; } }

    }
}
