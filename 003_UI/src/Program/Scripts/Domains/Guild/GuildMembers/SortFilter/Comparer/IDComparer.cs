/*
 * Orders members by game user ID value through subtraction. For example, IDs 3 and 5 give -2, so x
 * compares lower.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer
{
    public class IDComparer : IComparer<GuildMember>
    {
        public IDComparer()
        {
        }

        public int Compare(GuildMember x, GuildMember y)
        {
            return x.GameUserID.Value - y.GameUserID.Value;
        }
    }
}
