using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter
{
    /// <summary>
    /// Rank first, with ID as tie-break so equal ranks keep a stable order.
    /// </summary>
    public class JoinRequestListPlayerRankSorter : MultipleConditionSorter<IJoinRequestManagementCardViewModel>
    {
        public JoinRequestListPlayerRankSorter()
        {
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new JoinRequestIDComparer());
        }
    }
}
