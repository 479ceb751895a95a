/*
 * Builds the comparer chain for guild member cards from a SortGuildType. It is separate from the
 * scout sorters and uses the comparer classes in the SortComparer namespace.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild
{
    public static class GuildMemberSortComparerFactory
    {
        /// <summary>
        /// A new list is built on every call. Default gives post, rank, ID; LastLogin gives last
        /// login, rank, ID; UserRank gives rank, ID. Any other value returns an empty list instead
        /// of throwing.
        /// </summary>
        public static IEnumerable<IComparer<IMyGuildMemberCardViewModel>> Make(SortGuildType sortGuildType)
        {
            var comparers = new List<IComparer<IMyGuildMemberCardViewModel>>();

            switch (sortGuildType)
            {
                case SortGuildType.Default:
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberPostComparer());
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberRankComparer());
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberIDComparer());
                    break;
                case SortGuildType.LastLogin:
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberLastLoginComparer());
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberRankComparer());
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberIDComparer());
                    break;
                case SortGuildType.UserRank:
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberRankComparer());
                    comparers.Add(new Scripts.PageViewModels.Guild.SortComparer.GuildMemberIDComparer());
                    break;
            }
            return comparers;
        }
    }
}
