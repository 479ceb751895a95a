/*
 * Compares member cards by last login time, so an earlier login compares as smaller; the member
 * list sorters use it.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer
{
    public class LastLoginTimeComparer: IComparer<IMemberCardViewModel>
    {
        public int Compare(IMemberCardViewModel x, IMemberCardViewModel y)
        {
            return x.LastLoginTime.CompareTo(y.LastLoginTime);
        }
    }
}
