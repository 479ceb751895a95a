/*
 * Compares member cards by the post in their user data in reverse, because negating CompareTo
 * makes a greater post compare as smaller.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer
{
    public class MemberPostComparer: IComparer<IMemberCardViewModel>
    {
        public int Compare(IMemberCardViewModel x, IMemberCardViewModel y)
        {
            return -x.GuildCardUserDataViewModel.Post.CompareTo(y.GuildCardUserDataViewModel.Post);
        }
    }
}
