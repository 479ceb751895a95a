/*
 * Last-login ordering. Registers the last login comparer, then the rank comparer, then the game
 * user ID comparer, with the inherited multiple-condition sorter.
 */
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Comparer;
using UI.Scripts.Sort;

namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter.Sorter
{
    public class LastLoginSorter : MultipleConditionSorter<GuildMember>
    {
        public LastLoginSorter()
        {
            _comparers.Add(new LastLoginComparer());
            _comparers.Add(new RankComparer());
            _comparers.Add(new IDComparer());
        }
    }
}
