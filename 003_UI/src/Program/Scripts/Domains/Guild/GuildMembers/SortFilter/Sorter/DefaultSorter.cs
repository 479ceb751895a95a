/*
 * Default member ordering. Registers the post, rank and ID comparers, in that order, with the
 * inherited multiple-condition sorter; this is the same chain as PostSorter.
 */
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer;
using UI.Scripts.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Sorter
{
    public class DefaultSorter : MultipleConditionSorter<GuildMember>
    {
        public DefaultSorter()
        {
            _comparers.Add(new PostComparer());
            _comparers.Add(new RankComparer());
            _comparers.Add(new IDComparer());
        }
    }
}
