/*
 * Maps a guild sort type to a new member list sorter and is reached through a shared instance.
 */
using System;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter
{
    /// <summary>
    /// ギルドのメンバー一覧の並び替えソータファクトリークラス
    /// </summary>
    public class MemberListSorterFactory : ISorterFactory<IMemberCardViewModel, SortGuildType>
    {
        private static MemberListSorterFactory _instance;

        public MemberListSorterFactory()
        {
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns it after that; the public
        /// constructor can still make separate instances.
        /// </summary>
        public static MemberListSorterFactory GetInstance()
        {
            if (_instance != null) return _instance;
            _instance = new MemberListSorterFactory();
            return _instance;
        }

        /// <summary>
        /// Default, LastLogin and UserRank each get a new sorter on every call; any other value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public ISorter<IMemberCardViewModel> Make(SortGuildType sortType)
        {
            switch (sortType)
            {
                case SortGuildType.Default:
                    return new MemberListDefaultSorter();
                case SortGuildType.LastLogin:
                    return new MemberListLastLoginTimeSorter();
                case SortGuildType.UserRank:
                    return new MemberListPlayerRankSorter();
                default:
                    throw new ArgumentOutOfRangeException("SortTypeが不正です");
            }
        }
    }
}
