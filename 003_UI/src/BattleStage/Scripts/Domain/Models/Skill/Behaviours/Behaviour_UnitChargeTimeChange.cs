/*
 * Behaviour part that passes its configured quantity to TimelineModel to recalculate the target's
 * charge rate each time it triggers for a state whose owner is still present. The quantity is read
 * from the JSON arguments as a float. For duplicates it compares this quantity with the same part
 * type in the earlier state, and the larger value wins.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// アクティブなキャラクターの回復速度を一時的に変更するBehaviour.
    /// 倍率は通常時の回復速度を100%として記述する。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_UnitChargeTimeChange : ISkillBehaviourPart
    {
        public const string JN_QUANTITY = "quantity";
        
        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        private float _quantity;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _quantity = arguments[JN_QUANTITY].AsFloat;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            // Finds the first part of this type in the earlier state's effect set; null means that
            // state has no such part, so this part abstains.
            var part = this.FindSame(earlierState);

            if (part == null) return DuplicationJudgement.Undecidable;
            
            // Example: earlier 150 and new 120 gives KeepPrevious; 100 and 100 gives Equivalent;
            // 80 and 120 gives Overwrite.
            return DuplicationJudgementExtensions.AcceptGreater(part._quantity, _quantity);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
            CharacterUnit target, IPersistentState state = null)
        {
            // No recalculation while the state reports itself inactive by owner existence.
            if(state.IsInactiveByOwnerExistence()) return;
            
            // OnBeforeStateEnd in this part is empty, so this part makes no matching reset call
            // when the state ends.
            TimelineModel.Instance.RecalcOnNueratorModified(target, _quantity);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }
        
        public string DebugDescription => ToString();
    }
}
