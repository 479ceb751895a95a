/*
 * Base for events about a unit using an active skill: it keeps the using unit and the skill in
 * WeakReference wrappers from Utils and the battle phase as a plain value. Each property reads
 * through GetTarget on every access, and subclasses only pass their arguments on.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public abstract class BaseEventUnitSkillAction : IDomainEvent
    {
        private readonly WeakReference<ActiveSkill> _activeSkill;
        private readonly WeakReference<CharacterUnit> _operator;
        private readonly BattlePhase _phase;

        protected BaseEventUnitSkillAction(CharacterUnit operatorUnit, ActiveSkill skill, BattlePhase phase)
        {
            _activeSkill = new WeakReference<ActiveSkill>(skill);

            _operator = new WeakReference<CharacterUnit>(operatorUnit);

            _phase = phase;
        }

        /// <summary>
        /// 使用されたアクティブスキル
        /// </summary>
        public ActiveSkill ActiveSkill => _activeSkill.GetTarget();

        public CharacterUnit OperatorUnit => _operator.GetTarget();

        public BattlePhase Phase => _phase;
    }
}
