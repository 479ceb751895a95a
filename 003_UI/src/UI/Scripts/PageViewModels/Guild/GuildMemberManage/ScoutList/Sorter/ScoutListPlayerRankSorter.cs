/*
 * Sorter for the player rank option: it adds the user rank comparer and then the scout ID comparer
 * to the inherited comparer list.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter
{
    public class ScoutListPlayerRankSorter : MultipleConditionSorter<IScoutManagementCardViewModel>
    {
        public ScoutListPlayerRankSorter()
        {
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new ScoutIDComparer());
        }
    }
}
