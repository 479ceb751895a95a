/*
 * Orders members by rank through subtraction. For example, ranks 10 and 25 give -15, so x compares
 * lower.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer
{
    public class RankComparer : IComparer<GuildMember>
    {
        public RankComparer()
        {
        }

        public int Compare(GuildMember x, GuildMember y)
        {
            return x.Rank - y.Rank;
        }
    }
}
