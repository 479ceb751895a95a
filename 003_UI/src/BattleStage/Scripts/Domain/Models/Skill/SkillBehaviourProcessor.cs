/*
 * Binds one behaviour to the target, persistent state and effect set it runs for, and runs the
 * behaviour's test-and-process step on demand. All four are held through the project's
 * WeakReference wrapper and read back on each property access. The event overload builds process
 * data from the domain event when none is given, then uses the stored target.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Utils;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class SkillBehaviourProcessor
    {
        readonly WeakReference<CharacterUnit> _target;
        readonly WeakReference<IPersistentState> _state;
        readonly WeakReference<ISkillEffectSet> _effectSet;
        readonly WeakReference<ISkillBehaviour> _behaviour;

        public SkillBehaviourProcessor(CharacterUnit target,
            IPersistentState state,
            ISkillEffectSet effectSet,
            ISkillBehaviour behaviour)
        {
            _target = new WeakReference<CharacterUnit>(target);
            _state = new WeakReference<IPersistentState>(state);
            _effectSet = new WeakReference<ISkillEffectSet>(effectSet);
            _behaviour = new WeakReference<ISkillBehaviour>(behaviour);
        }

        public CharacterUnit Target { get { return _target.GetTarget(); } }
        public IPersistentState State { get { return _state.GetTarget(); } }
        public ISkillEffectSet EffectSet { get { return _effectSet.GetTarget(); } }
        public ISkillBehaviour Behaviour { get { return _behaviour.GetTarget(); } }

        public bool TestAndProcess(SkillProcessData processData, CharacterUnit target)
        {
            // Passes the stored state to the behaviour, not one supplied by the caller.
            return Behaviour.TestAndProcess(processData, target, State);
        }

        public bool TestAndProcess(IDomainEvent domainEvent, SkillProcessData processData = null)
        {
            if (processData == null)
                processData = CreateSkillProcessData(domainEvent);

            return TestAndProcess(processData, Target);
        }

        protected SkillProcessData CreateSkillProcessData(IDomainEvent domainEvent)
        {
            // New data uses the normal element, the stored effect set and null as the last
            // argument. The target list holds only the stored target, and the owner comes from the
            // state's origin unit when a state is held.
            var ret = SkillProcessData.CreateNew(
                Element.NORMAL,
                EffectSet, 
                null);
            ret.DomainEvent = domainEvent;
            ret.TargetUnits = new List<CharacterUnit>() { Target };
            if (State != null)
                ret.OwnerUnit = State.OriginUnit;
            return ret;
        }
    }
}
