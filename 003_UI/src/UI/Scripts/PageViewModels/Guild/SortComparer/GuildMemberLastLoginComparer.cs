/*
 * Compares member cards by last login time through the sign of the tick difference, so an earlier
 * x gives -1 and an ascending sort runs oldest first.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.SortComparer
{
    public class GuildMemberLastLoginComparer : IComparer<IMyGuildMemberCardViewModel>
    {
        public int Compare(IMyGuildMemberCardViewModel x, IMyGuildMemberCardViewModel y)
        {
            return Math.Sign((x.LastLoginTime - y.LastLoginTime).Ticks);
        }
    }
}//namespace
