/*
 * Maps a FriendSortType to a scout list sorter. GetInstance creates the factory on its first call
 * and returns that same instance afterwards.
 */
using System;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter
{
    public class ScoutListSorterFactory : ISorterFactory<IScoutManagementCardViewModel, FriendSortType>
    {
        private static ScoutListSorterFactory _instance = null;

        public static ScoutListSorterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new ScoutListSorterFactory();
            return _instance;
        }
        /// <summary>
        /// Each call builds a new sorter. FriendRegister gives the default sorter (scout ID, then
        /// rank), LastLogin gives last login, rank, ID, and PlayerRank gives rank, then ID. Any
        /// other value throws ArgumentOutOfRangeException.
        /// </summary>
        public ISorter<IScoutManagementCardViewModel> Make(FriendSortType sortType)
        {
            switch (sortType)
            {
                case FriendSortType.FriendRegister:
                    return new ScoutListDefaultSorter();
                case FriendSortType.LastLogin:
                    return new ScoutListLastLoginTimeSorter();
                case FriendSortType.PlayerRank:
                    return new ScoutListPlayerRankSorter();
                default:
                    throw new ArgumentOutOfRangeException("SortTypeが不正です");
            }
        }
    }
}
