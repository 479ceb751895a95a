/*
 * Orders members by the number the ToSortOrder extension gives each post. The subtraction is
 * negative when x's post has the lower number, so x ranks before y.
 */
using System.Collections.Generic;
using Program.Scripts.Extensions;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer
{
    public class PostComparer : IComparer<GuildMember>
    {
        public PostComparer()
        {
        }

        public int Compare(GuildMember x, GuildMember y)
        {
            var xValue = x.Post.ToSortOrder();
            var yValue = y.Post.ToSortOrder();
            return xValue - yValue;
        }
    }
}
