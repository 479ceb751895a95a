/*
 * Compares member cards by game user ID in reverse: the negated result makes a larger ID compare
 * as smaller.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer
{
    public class MemberIDComparer: IComparer<IMemberCardViewModel>
    {
        public int Compare(IMemberCardViewModel x, IMemberCardViewModel y)
        {
            return -x.GameUserID.Value.CompareTo(y.GameUserID.Value);
        }
    }
}
