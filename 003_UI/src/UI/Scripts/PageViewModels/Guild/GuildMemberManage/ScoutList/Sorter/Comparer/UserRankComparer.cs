/*
 * Compares scout cards by user rank, lower first, returning the sign of the rank difference.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer
{
    public class UserRankComparer : IComparer<IScoutManagementCardViewModel>
    {
        public int Compare(IScoutManagementCardViewModel x, IScoutManagementCardViewModel y)
        {
            return Math.Sign(x.Rank - y.Rank);
        }
    }
}
