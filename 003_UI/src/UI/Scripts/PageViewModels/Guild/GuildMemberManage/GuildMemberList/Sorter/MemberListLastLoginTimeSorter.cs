/*
 * Last-login member list sorter: adds the last login time, rank and game user ID comparers, in
 * that order, to the inherited _comparers list.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter
{
    /// <summary>
    /// ギルドメンバー一覧ログイン日時ソーター
    /// </summary>
    public class MemberListLastLoginTimeSorter : MultipleConditionSorter<IMemberCardViewModel>
    {
        public MemberListLastLoginTimeSorter()
        {
            _comparers.Add(new LastLoginTimeComparer());
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new MemberIDComparer());
        }
    }
}
