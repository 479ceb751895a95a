/*
 * Skill-use end event; the using unit, skill and phase go unchanged to BaseEventUnitSkillAction,
 * which stores them.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;

namespace BattleStage.Scripts.Domain.Models.Events
{
    /// <summary>
    /// スキル使用直後のイベント
    /// </summary>
    public class Event_UseSkillEnd : BaseEventUnitSkillAction
    {
        public Event_UseSkillEnd(CharacterUnit operatorUnit, ActiveSkill skill,BattlePhase phase) : base(operatorUnit, skill,phase)
        {
        }
    }
}
