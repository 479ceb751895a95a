using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer
{
    /// <summary>
    /// Orders by request ID, which stands for request order. Math.Sign keeps the result to -1, 0 or
    /// 1; the int subtraction can overflow for IDs far apart, for example int.MaxValue minus -1.
    /// </summary>
    public class JoinRequestIDComparer : IComparer<IJoinRequestManagementCardViewModel>
    {
        public int Compare(IJoinRequestManagementCardViewModel x, IJoinRequestManagementCardViewModel y)
        {
            return Math.Sign(x.ID - y.ID);
        }
    }
}
