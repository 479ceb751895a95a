/*
 * Records one HP change of a unit taken from a ConsumableParameterValiationAddedEvent. Old and new
 * HP are copied as numbers, while the causing behaviour and the target unit are kept in
 * WeakReference wrappers. The existence flags from before and after decide IsDead and IsRevived.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;

using BattleStage.Scripts.Utils;

namespace BattleStage.Scripts.Domain.Models.Events
{
    public class Event_UnitHPChange : IDomainEvent
    {
        private readonly WeakReference<ISkillBehaviour> _skillBehaviour;

        private readonly WeakReference<CharacterUnit> _target;

        private readonly int _previousHP;

        private readonly int _newHP;

        private readonly bool _prevExist;

        private readonly bool _nowExist;

        public Event_UnitHPChange(
            ConsumableParameterValiationAddedEvent addedEvent,
            bool prevExist, bool currentExist)
        {
            _skillBehaviour = new WeakReference<ISkillBehaviour>(addedEvent.Behaviour);
            _target = new WeakReference<CharacterUnit>(addedEvent.Target);
            _previousHP = addedEvent.PreviousValue;
            _newHP = addedEvent.NewValue;
            _prevExist = prevExist;
            _nowExist = currentExist;
        }

        /// <summary>イベント発生原因となった効果</summary>

        public ISkillBehaviour CausedBehaviour => _skillBehaviour.GetTarget();

        public CharacterUnit TargetUnit => _target.GetTarget();

        public int PreviousHP => _previousHP;

        public int NewHP => _newHP;

        /// <summary>
        /// True only on the change from existing to not existing: prevExist true and currentExist
        /// false gives true, and equal flags give false both here and in IsRevived.
        /// </summary>
        public bool IsDead => !_nowExist && _prevExist;

        public bool IsTemporal
        {
            get
            {
                // Checked against TurnSituation.Current when read, not when the event was built:
                // true if any effect set of the skill now in use holds a behaviour with the
                // causing behaviour's ID. CausedBehaviour must not be null.
                ISkillMaster skill = TurnSituation.Current.CurrentSkillSitutation.ActiveSkill.Skill;
                return skill.EffectSets.Any(x =>
                    x.Behaviours.Any(e => e.ID == CausedBehaviour.ID));
            }
        }

        public bool IsRevived => _nowExist && !_prevExist;
    }
}
