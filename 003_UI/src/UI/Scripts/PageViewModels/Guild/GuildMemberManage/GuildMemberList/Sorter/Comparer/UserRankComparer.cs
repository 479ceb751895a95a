/*
 * Compares member cards by rank, so a lower rank compares as smaller; all three member list
 * sorters use it.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer
{
    public class UserRankComparer : IComparer<IMemberCardViewModel>
    {
        public int Compare(IMemberCardViewModel x, IMemberCardViewModel y)
        {
            return x.Rank.CompareTo(y.Rank);
        }
    }
}
