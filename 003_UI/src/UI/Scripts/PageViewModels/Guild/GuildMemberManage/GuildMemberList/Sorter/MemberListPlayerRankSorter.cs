/*
 * Player-rank member list sorter: adds only the rank and game user ID comparers, in that order, to
 * the inherited _comparers list.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter.Comparer;
using UI.Scripts.Sort;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter
{
    /// <summary>
    /// ギルドメンバー一覧プレイヤーランク情報ソーター
    /// </summary>
    public class MemberListPlayerRankSorter : MultipleConditionSorter<IMemberCardViewModel>
    {
        public MemberListPlayerRankSorter()
        {
            _comparers.Add(new UserRankComparer());
            _comparers.Add(new MemberIDComparer());
        }
    }
}
