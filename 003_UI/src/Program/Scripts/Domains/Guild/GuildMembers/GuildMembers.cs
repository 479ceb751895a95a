/*
 * Holds the members of one guild and answers lookups on them: the master, the sub master, a given
 * user, and the current user once SetMyGameUserID has been called. Sort returns a new collection,
 * ordered by a sorter taken from GuildMemberSorterFactory.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter;
using Program.Scripts.Interface.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    public class GuildMembers : Collection<GuildMember>, IGuildMembers
    {
        private GameUser.ID _myGameUserID;
        readonly uint _guildID;

        /// <summary>
        /// Collection wraps the given list instead of copying it, so later changes to that list
        /// show through Items.
        /// </summary>
        public GuildMembers(uint guildID, IList<GuildMember> list) : base(list)
        {
            _guildID = guildID;
        }

        public bool SubMasterExists => Items.Any(guildMember => guildMember.IsSubMaster);

        /// <summary>
        /// First throws InvalidOperationException when no member matches. Check SubMasterExists
        /// before calling GetSubMaster.
        /// </summary>
        public GuildMember GetMaster()
        {
            return Items.First(guildMember => guildMember.IsMaster);
        }

        public GuildMember GetSubMaster()
        {
            return Items.First(guildMember => guildMember.IsSubMaster);
        }

        public GuildMember GetByGameUser(GameUser.GameUser gameUser)
        {
            return Items.First(guildMember =>  guildMember.GameUserID.Value == gameUser.ID.Value);
        }

        public void SetMyGameUserID(GameUser.ID gameUserID)
        {
            _myGameUserID = gameUserID;
        }

        /// <summary>
        /// Call SetMyGameUserID first. Members are matched by ID value, so if no member matches,
        /// every member is returned.
        /// </summary>
        public List<GuildMember> GetMemberListWithoutMe()
        {
            return Items.Where(guildMember =>  !(guildMember.GameUserID.Value == _myGameUserID.Value)).ToList();
        }

        public GuildMember GetMyself()
        {
            return Items.First(guildMember =>  guildMember.GameUserID.Value == _myGameUserID.Value);
        }

        public uint GetGuildID()
        {
            return _guildID;
        }

        public IGuildMembers Sort(SortFilter.SortType sortType, UI.Scripts.UIEnum.SortOrder sortOrder)
        {
            ISorter<GuildMember> sorter = GuildMemberSorterFactory.GetInstance().Make(sortType);
            // The new collection does not carry the ID set by SetMyGameUserID. Set it again on the
            // result before calling GetMyself or GetMemberListWithoutMe.
            var sortedList = sorter.Sort(Items, sortOrder).ToList();
            return new GuildMembers(_guildID, sortedList);
        }
    }
}
