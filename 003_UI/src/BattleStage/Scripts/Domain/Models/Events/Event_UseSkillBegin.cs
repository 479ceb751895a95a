using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;

namespace BattleStage.Scripts.Domain.Models.Events
{
    /// <summary>
    /// アクティブスキル使用直前のイベント
    /// </summary>
    /// <remarks>
    /// このイベントはアクティブスキルのテスターにも送信される。<br />
    /// その状況を個別に判断したい場合は、次のように状況プロパティを参照してください。
    /// <example>
    /// <code>
    /// TurnSituation.Current.CurrentSkillSitutation.ActiveSkill.ID == "skillID"
    /// </code>
    /// </example>
    /// </remarks>
    public class Event_UseSkillBegin : BaseEventUnitSkillAction
    {
        /// <summary>
        /// Raised just before the skill runs, carrying the acting unit, the skill and the battle
        /// phase.
        /// </summary>
        public Event_UseSkillBegin(CharacterUnit operatorUnit, ActiveSkill skill,BattlePhase phase) : base(operatorUnit, skill,phase)
        {
        }
    }
}
