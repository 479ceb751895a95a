using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer
{
    /// <summary>
    /// Lower rank first; ties are left to the next comparer in the sorter.
    /// </summary>
    public class UserRankComparer : IComparer<IJoinRequestManagementCardViewModel>
    {
        public int Compare(IJoinRequestManagementCardViewModel x, IJoinRequestManagementCardViewModel y)
        {
            return Math.Sign(x.Rank - y.Rank);
        }
    }
}
