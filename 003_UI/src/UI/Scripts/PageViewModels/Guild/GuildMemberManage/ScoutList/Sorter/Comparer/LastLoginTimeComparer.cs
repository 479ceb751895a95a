/*
 * Compares scout cards by last login time, earlier times first, reducing the tick difference to
 * -1, 0 or 1.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer
{
    public class LastLoginTimeComparer : IComparer<IScoutManagementCardViewModel>
    {
        public int Compare(IScoutManagementCardViewModel x, IScoutManagementCardViewModel y)
        {
            return Math.Sign((x.LastLoginTime - y.LastLoginTime).Ticks);
        }
    }
}
