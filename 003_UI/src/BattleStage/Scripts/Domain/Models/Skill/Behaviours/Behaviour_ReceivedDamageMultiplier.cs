/*
 * Changes the target's ChangeDefenceRatio parameter by a fixed quantity, either as a temporal
 * variation or for the life of a persistent state. OnTriggered picks the path from the kind of
 * state it receives. Only the persistent path stores the occasion ID in the state, and
 * OnBeforeStateEnd later uses that ID to remove the variation.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_ReceivedDamageMultiplier : ISkillBehaviourPart, IJsonInitializable, IDebugDescriptable
    {
        public const string JN_QUANTITY = "quantity";

        readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;
		
        private float _quantity;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _quantity = arguments[JN_QUANTITY].AsFloat;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var same = this.FindSame<Behaviour_ReceivedDamageMultiplier>(earlierState);
            if (same == null) return DuplicationJudgement.Undecidable;

            return (same._quantity).AcceptGreater(_quantity);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target,
            IPersistentState state = null)
        {
            OwnerExistenceSyncronizer.CreateWithDefaultCallbacksIfNecessary(this, behaviour, target, state, processData);
            var targets = processData.TargetUnits;
            // A missing state or a TemporalState takes the temporal path, whose variation is not
            // tracked by ID. Any other state gets a persistent variation that is recorded so it
            // can be undone at state end.
            if (state == null || state is TemporalState)
            {
                ProcessForUnitTemporal(behaviour, processData, target);
            }
            else
            {
                var occasionID = ProcessForUnitParsistent(behaviour, processData, target);
                state.SetValue(ID, occasionID);
            }
        }

        private void ProcessForUnitTemporal(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target)
        {
            // The quantity is added as it stands: 0.2 adds 0.2 to the ratio and -0.3 subtracts
            // 0.3.
            target.Status.ChangeDefenceRatio.AddTemporalVariation(behaviour, _quantity);
        }
        
        private OccasionID ProcessForUnitParsistent(ISkillBehaviour behaviour, SkillProcessData processData, CharacterUnit target)
        {
            return target.Status.ChangeDefenceRatio.AddPersistentVariation(behaviour, _quantity);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
            var occasionID = state.GetValue<OccasionID>(ID);
            // A state that went down the temporal path has no ID stored under this part, so this
            // returns without changes.
            if(occasionID == null) return;
            target.Status.ChangeDefenceRatio.RemoveVariation(occasionID);
        }

        public string DebugDescription => ToString();
    }
}
