/*
 * Presents a scouting guild as a guild card entry. Name, icon resource, master name and member
 * count are read from the wrapped ListableGuild.
 */
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class ScoutInfoOfGuild : IGuildCardData
    {
        /// <summary>
        /// Scout ID; ApproveScout and RefuseScout send only this value. It is a public, writable
        /// field.
        /// </summary>
        public int ID;

        private readonly ListableGuild _listableGuild;


        public ScoutInfoOfGuild(int id, ListableGuild listableGuild)
        {
            ID = id;
            _listableGuild = listableGuild;
        }

        public uint GuildID => _listableGuild.ID;
        public uint IconID => _listableGuild.ID;
        public string IconResourceID => _listableGuild.IconResourceID;

        public string Name => _listableGuild.Name;

        /// <summary>
        /// Always Master for every instance, whatever the guild data holds.
        /// </summary>
        public GuildPost Post => GuildPost.Master;

        public string MasterName => _listableGuild.MasterName;

        public uint TotalMemberCount => _listableGuild.TotalMemberCount;
        public ListableGuild ScoutingGuild { get; set; }
    }
}
