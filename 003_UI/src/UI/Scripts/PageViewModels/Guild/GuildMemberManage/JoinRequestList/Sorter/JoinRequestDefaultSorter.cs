using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter
{
    /// <summary>
    /// Sort for request order: ID first, rank only breaks equal IDs.
    /// </summary>
    public class JoinRequestDefaultSorter : MultipleConditionSorter<IJoinRequestManagementCardViewModel>
    {
        public JoinRequestDefaultSorter()
        {
            _comparers.Add(new JoinRequestIDComparer());
            _comparers.Add(new UserRankComparer());
        }
    }
}
