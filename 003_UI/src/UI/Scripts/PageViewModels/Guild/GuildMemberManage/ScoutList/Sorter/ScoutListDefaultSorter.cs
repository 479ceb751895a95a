/*
 * Default scout list sorter: it adds the scout ID comparer and then the user rank comparer to the
 * inherited comparer list, which the base sorter uses.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter
{
    public class ScoutListDefaultSorter : MultipleConditionSorter<IScoutManagementCardViewModel>
    {
        public ScoutListDefaultSorter()
        {
            _comparers.Add(new ScoutIDComparer());
            _comparers.Add(new UserRankComparer());
        }
    }
}
