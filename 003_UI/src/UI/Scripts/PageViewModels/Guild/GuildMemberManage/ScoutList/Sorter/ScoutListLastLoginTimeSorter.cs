/*
 * Sorter for the last login option: it adds the last login time comparer, then user rank, then
 * scout ID, to the inherited comparer list.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter
{
    public class ScoutListLastLoginTimeSorter : MultipleConditionSorter<IScoutManagementCardViewModel>
    {
        public ScoutListLastLoginTimeSorter()
        {
            _comparers.Add(new LastLoginTimeComparer());
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new ScoutIDComparer());
        }
    }
}
