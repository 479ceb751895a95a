/*
 * Compares scout cards by scout ID, smaller first, returning the sign of the ID difference.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer
{
    public class ScoutIDComparer : IComparer<IScoutManagementCardViewModel>
    {
        public int Compare(IScoutManagementCardViewModel x, IScoutManagementCardViewModel y)
        {
            return Math.Sign(x.ID - y.ID);
        }
    }
}
