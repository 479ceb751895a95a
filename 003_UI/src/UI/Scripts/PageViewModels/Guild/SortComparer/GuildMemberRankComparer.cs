/*
 * Compares member cards by rank: After when the second card's rank is higher, Before when lower
 * and Same when equal, with the integer sign left to CompareResult.ToInt.
 */
using System.Collections.Generic;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.SortComparer
{
    public class GuildMemberRankComparer : IComparer<IMyGuildMemberCardViewModel>
    {
        public int Compare(IMyGuildMemberCardViewModel first, IMyGuildMemberCardViewModel second)
        {
            if (second.Rank != first.Rank)
            {
                return second.Rank > first.Rank ? CompareResult.After.ToInt() : CompareResult.Before.ToInt();
            }

            return CompareResult.Same.ToInt();
        }
    }
}//namespace
