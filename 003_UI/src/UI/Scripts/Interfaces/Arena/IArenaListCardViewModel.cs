/*
 * One ranking card row: a GameUser ID, rank, icon, name, guild, class and ranking point. IsSelf
 * marks the viewer's own entry, and OnClickCard handles a tap.
 */
using Program.Scripts.Domains.GameUser;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaListCardViewModel
    {
        ID ID { get; }
        int Rank { get; }
        string CharacterIconID { get; }
        string UserName { get; }
        string GuildName { get; }
        string ClassName { get; }
        int ClassID { get; }
        int RankingPoint { get; }
        bool IsSelf { get; }

        //カード押下時の詳細画面遷移
        void OnClickCard();
    }
}
