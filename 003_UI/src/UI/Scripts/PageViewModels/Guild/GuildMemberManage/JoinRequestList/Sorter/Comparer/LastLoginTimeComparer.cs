using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer
{
    /// <summary>
    /// Older login first: subtracting DateTimes gives a TimeSpan whose tick count holds the sign,
    /// and Math.Sign turns it into -1, 0 or 1.
    /// </summary>
    public class LastLoginTimeComparer : IComparer<IJoinRequestManagementCardViewModel>
    {
        public int Compare(IJoinRequestManagementCardViewModel x, IJoinRequestManagementCardViewModel y)
        {
            return Math.Sign((x.LastLoginTime - y.LastLoginTime).Ticks);
        }
    }
}
