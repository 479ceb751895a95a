using Program.Scripts.Domains.Friend;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter
{
    public class JoinRequestListSorterFactory: ISorterFactory<IJoinRequestManagementCardViewModel, FriendSortType>
    {
        /// <summary>
        /// Lazily built single instance; the check is not locked, so it is meant for one thread.
        /// </summary>
        private static JoinRequestListSorterFactory _instance = null;

        public static JoinRequestListSorterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            _instance = new JoinRequestListSorterFactory();
            return _instance;
        }

        public ISorter<IJoinRequestManagementCardViewModel> Make(FriendSortType sortType)
        {
            // FriendRegister is taken as request order for join requests.
            switch (sortType)
            {
                case FriendSortType.FriendRegister:
                    return new JoinRequestDefaultSorter();
                case FriendSortType.LastLogin:
                    return new JoinRequestLastLoginTimeSorter();
                case FriendSortType.PlayerRank:
                    return new JoinRequestListPlayerRankSorter();
                default:
                    throw new System.ArgumentOutOfRangeException("SortTypeが不正です");
            }
        }
    }
}
