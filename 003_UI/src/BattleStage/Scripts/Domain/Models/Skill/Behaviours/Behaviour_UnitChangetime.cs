/*
 * Behaviour part that stops the target unit's timeline ticking while its persistent state lasts.
 * OnTriggered asks TimelineModel to freeze the target's tick, keyed by the state, and
 * OnBeforeStateEnd asks it to unfreeze with the same state. Initialize reads nothing from JSON.
 */
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using SimpleJSON;
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Timeline;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// キャラクターの行動待機を止める。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_UnitChangetime : ISkillBehaviourPart
    {
        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;
        
        public void Initialize(JSONNode node)
        {
        }

        /// <summary>
        /// Always votes KeepPrevious, so when this part decides a duplicate, the earlier state
        /// stays and the new effect is withdrawn.
        /// </summary>
        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
            => DuplicationJudgement.KeepPrevious;

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData, 
            CharacterUnit target, IPersistentState state = null)
        {
            //効果が継続中ではない
            if (state == null || state is TemporalState)
            {
                return;
            }
            // The state is passed along so the freeze can be paired with this state when the
            // unfreeze call arrives.
            TimelineModel.Instance.FreezeTickForUnit(target, state);
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
            // Unlike OnTriggered, no null or TemporalState check is made here; the same state
            // instance identifies which freeze to release.
            TimelineModel.Instance.UnfreezeTickForUnit(target, state);
        }
        
        public string DebugDescription => ToString();
    }
}
