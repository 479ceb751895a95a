/*
 * Battle phases with Display labels. StandBy through AdditionalSkill take 0 to 7 in declaration
 * order, and OracleAssist is set to -1, so in numeric comparisons it ranks below StandBy.
 */
using Program.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Core
{
    public enum BattlePhase
    {
        [Display(Name = "未開始")] StandBy,
        [Display(Name = "ターン開始")] BeginTurn,
        [Display(Name = "突発攻撃")] SuddenAttack,
        [Display(Name = "主アクション")] MainTurnAction,
        [Display(Name = "反撃")] CounterAttack,
        [Display(Name = "追加攻撃")] AdditionalAttack,
        [Display(Name = "ターン終了")] EndTurn,
        // Bound after EndTurn for the phase checks of BattlePhaseExtensions; never entered.
        [Display(Name = "追加スキル")] AdditionalSkill,

        [Display(Name = "オラクルアシスト")] OracleAssist = -1
    }
}
