/*
 * Compares member cards by the sort order of their guild post, returning After when the second
 * card's value is larger, Before when it is smaller and Same when equal.
 */
using System.Collections.Generic;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.SortComparer
{
    public class GuildMemberPostComparer : IComparer<IMyGuildMemberCardViewModel>
    {
        public int Compare(IMyGuildMemberCardViewModel first, IMyGuildMemberCardViewModel second)
        {
            if (first.Post.ToSortOrder() != second.Post.ToSortOrder())
            {
                return second.Post.ToSortOrder() > first.Post.ToSortOrder()
                    ? CompareResult.After.ToInt()
                    : CompareResult.Before.ToInt();
            }

            return CompareResult.Same.ToInt();
        }
    }
}//namespace
