/*
 * Post ordering. Registers the post, rank and ID comparers in that order, which is the same chain
 * DefaultSorter uses.
 */
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer;
using UI.Scripts.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Sorter
{
    public class PostSorter : MultipleConditionSorter<GuildMember>
    {
        public PostSorter()
        {
            _comparers.Add(new PostComparer());
            _comparers.Add(new RankComparer());
            _comparers.Add(new IDComparer());
        }
    }
}
