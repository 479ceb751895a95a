/*
 * Compares guild member cards by numeric game user ID, giving After when the second card's ID is
 * larger, Before when it is smaller and Same for equal IDs; the resulting order depends on how
 * ToInt maps CompareResult.
 */
using System.Collections.Generic;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.SortComparer
{
    public class GuildMemberIDComparer : IComparer<IMyGuildMemberCardViewModel>
    {
        public int Compare(IMyGuildMemberCardViewModel first, IMyGuildMemberCardViewModel second)
        {
            if (first.UserData.GameUserID.Value != second.UserData.GameUserID.Value)
            {
                return second.UserData.GameUserID.Value > first.UserData.GameUserID.Value
                    ? CompareResult.After.ToInt()
                    : CompareResult.Before.ToInt();
            }

            return CompareResult.Same.ToInt();
        }
    }
}//namespace
