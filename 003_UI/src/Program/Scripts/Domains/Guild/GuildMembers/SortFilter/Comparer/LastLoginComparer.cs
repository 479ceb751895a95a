/*
 * Orders members by last login time. Math.Sign turns the long tick difference into -1, 0 or 1, so
 * an x that is one second later gives 1.
 */
using System;
using System.Collections.Generic;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer
{
    public class LastLoginComparer : IComparer<GuildMember>
    {
        public LastLoginComparer()
        {
        }

        public int Compare(GuildMember x, GuildMember y)
        {
            return Math.Sign((x.LastLoginTime - y.LastLoginTime).Ticks);
        }
    }
}
