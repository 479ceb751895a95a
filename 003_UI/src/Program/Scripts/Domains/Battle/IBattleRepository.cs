using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.PageTransitions.Battle;
using UniRx;

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// バトルに対して取得を行うリポジトリインターフェース
    /// </summary>
    public interface IBattleRepository
    {
        /// <summary>
        /// クエストバトルに必要なデータを取得する
        /// </summary>
        IObservable<QuestBattleData> PostQuestBattleData(Program.Scripts.Domains.World.Chapter.ID chapterId, Program.Scripts.Domains.Quest.ID questId, PartySlot partySlot, Program.Scripts.Domains.GameUser.ID supportUserId);

        /// <summary>
        /// クエストバトルの結果を通知する
        /// </summary>
        IObservable<EndQuestResult> NotifyQuestBattleResult(ProgressID progressId, PveBattleTransitObject transitObject, BattleResultUpData resultUpData);

        /// <summary>
        /// クエストをコンティニューする
        /// </summary>
        IObservable<int> ContinueQuestBattle(ProgressID progressId);
    }
}

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// Kind of PvE quest battle. Main is 0 and is therefore the default. Sp follows at 1. Adding
    /// members after Sp keeps both values stable, while inserting one between them renumbers Sp.
    /// </summary>
    public enum PveBattleType
    {
        Main,

        Sp,
    }
}

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// ResultData の種類。
    /// 新しい ResultData を追加する時は、to のベース ResultData として完了情報を送る時に
    /// 必ず要る ID を持つ ResultData を作成し、そこから派生させるのを原則とする。
    /// </summary>
    public enum ResultType
    {
        // コンプリートしたらベースは BasePveResultData
        Complete,

        // 失敗したら QuestResultData
        Failed,

        // リタイアしたら BaseResultData
        Retired,
        
        // 強制リタイア
        ForceRetired,
    }
}
