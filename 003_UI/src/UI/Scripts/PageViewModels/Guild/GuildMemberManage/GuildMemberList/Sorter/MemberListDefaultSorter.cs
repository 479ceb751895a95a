/*
 * Default member list sorter: adds the post, rank and game user ID comparers, in that order, to
 * the _comparers list inherited from MultipleConditionSorter.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter
{
    /// <summary>
    /// ギルドメンバー一覧デフォルトソーター
    /// </summary>
    public class MemberListDefaultSorter : MultipleConditionSorter<IMemberCardViewModel>
    {
        public MemberListDefaultSorter()
        {
            _comparers.Add(new MemberPostComparer());
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new MemberIDComparer());
        }
    }
}
