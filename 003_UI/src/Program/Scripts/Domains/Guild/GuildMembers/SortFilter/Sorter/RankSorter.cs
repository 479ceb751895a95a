/*
 * Rank ordering. Registers only the rank comparer, followed by the game user ID comparer, with the
 * inherited multiple-condition sorter.
 */
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer;
using UI.Scripts.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Sorter
{
    public class RankSorter : MultipleConditionSorter<GuildMember>
    {
        public RankSorter()
        {
            _comparers.Add(new RankComparer());
            _comparers.Add(new IDComparer());
        }
    }
}
