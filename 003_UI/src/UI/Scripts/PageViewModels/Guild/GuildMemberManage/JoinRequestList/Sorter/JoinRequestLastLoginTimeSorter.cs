using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter
{
    /// <summary>
    /// Last login first, then rank, then ID, so equal logins and ranks still come out in a fixed
    /// order.
    /// </summary>
    public class JoinRequestLastLoginTimeSorter: MultipleConditionSorter<IJoinRequestManagementCardViewModel>
    {
        public JoinRequestLastLoginTimeSorter()
        {
            _comparers.Add(new LastLoginTimeComparer());
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new JoinRequestIDComparer());
        }
    }
}
