/*
 * Expirator that ends a persistent state once one chosen behaviour of its effect set has affected
 * a set number of times. JSON supplies that count and the zero-based position of the observed
 * behaviour in the effect set's behaviour sequence. The same remaining-count calculation feeds two
 * uses. Duplicate judgement compares an earlier state's remaining uses with this instance's full
 * count. The display info clamps the remaining count at zero.
 */
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.View;
using SimpleJSON;
using UI.Scripts.Parts;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 指定した回数発動されると、消滅する
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class StateExpirator_AtAffectCount : IPersistentStateExpirator
    {
        public const string JN_TIMES = "times";
        public const string JN_OBSERVE_INDEX = "observeIndex";
        
        private int _times;
        private int _indexOfBehaviour;
        
        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _times = arguments[JN_TIMES].AsInt;
            _indexOfBehaviour = arguments[JN_OBSERVE_INDEX].AsInt;
        }

        public bool Expired(IPersistentState state)
        {
            // Skip then First throws if observeIndex is not below the number of behaviours; index
            // 1 picks the second behaviour.
            var behaviour = state.EffectSet.Behaviours.Skip(_indexOfBehaviour).First();
            var affectCount = state.GetAffectCountOf(behaviour);
            // Example: times 3 expires once the observed behaviour has affected 3 or more times.
            return affectCount >= _times;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var part = this.FindSame(earlierState);

            if (part == null) return DuplicationJudgement.Undecidable;
            
            // Uses the earlier state's own part, so its remaining count reflects that state's
            // times and index, not this instance's.
            var remainCount = part.GetRemainCount(earlierState);
            
            // Example: an earlier state with 1 use left against a new times 2 gives Overwrite; 2
            // left against 2 gives Equivalent.
            return DuplicationJudgementExtensions.AcceptGreater(remainCount, _times);
        }

        /// <summary>
        /// 変化情報のための、残り持続ターン回数を返す。
        /// </summary>
        protected int GetRemainCount(IPersistentState state)
        { 
            var behaviour = state.EffectSet.Behaviours.Skip(_indexOfBehaviour).First();
            // Goes negative if the affect count passes the limit; MakeRemainInfo clamps it for
            // display.
            var remainCount = _times - state.GetAffectCountOf(behaviour);
            return remainCount;
        }

        public PersistentStateRemainCountInfo MakeRemainInfo(IPersistentState state)
        {
            // Example: times 2 with 3 affects gives -1, shown as 0.
            var remain = Mathf.Max(0, GetRemainCount(state));
            return new PersistentStateRemainCountInfo(Mathf.Max(0, remain),
                BattleStatusChangeInfo.RemainingType.NumberOfTime);
        }

        public void OnBeginState(CharacterUnit target, IPersistentState state,SkillProcessData processData)
        {
        }

        public void OnBeforeStateEnd(CharacterUnit target, IPersistentState state,
            StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }
        
        public string DebugDescription => ToString();
    }
}
