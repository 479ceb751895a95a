/*
 * Expirator that ends a persistent state after a number of turns taken from JSON, measured against
 * the state's ConsumedTurns. Remaining turns drive expiry, duplicate judgement against an earlier
 * state, and the turn-type remaining info, which is clamped at zero. At exactly zero remaining,
 * whether the state has expired also depends on the current battle phase.
 */
using System.Diagnostics;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.View;
using SimpleJSON;
using UI.Scripts.Parts;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 一定ターン経過すると、消滅する
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class StateExpirator_AtTurnCount : IPersistentStateExpirator
    {
        public const string JN_TURNS = "turns";
        
        private int _turns;

        private readonly BehaviourPartID _id = BehaviourPartID.New();
        public BehaviourPartID ID => _id;

        public void Initialize(JSONNode node)
        {
            var arguments = node["arguments"];
            _turns = arguments[JN_TURNS].AsInt;
        }

        public bool Expired(IPersistentState state)
        {
            var remain = GetRemainTurns(state);
            //ターン計算のちょうど境界の場合、とりあえず期限切れとして判定するが、ターン終了処理自体は行わない 
            if (remain == 0 && TurnSituation.Current != null)
            {
                // At zero remaining with a current turn situation, only the OracleAssist and
                // EndTurn phases count as expired; any other phase keeps the state for now.
                var phase = TurnSituation.Current.Phase;

                return phase == BattlePhase.OracleAssist ||
                       phase == BattlePhase.EndTurn;
            }

            // Reached when remain is nonzero or there is no current turn situation. Example: turns
            // 3 with 3 consumed and no situation expires, and with 4 consumed it expires in any
            // phase.
            return remain <= 0;
        }

        public DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var part = this.FindSame(earlierState);

            if (part == null) return DuplicationJudgement.Undecidable;
            
            // Compares the earlier state's remaining turns with this instance's full count: 1 left
            // against a new 3 gives Overwrite.
            var remainCount = part.GetRemainTurns(earlierState);
            
            return DuplicationJudgementExtensions.AcceptGreater(remainCount, _turns);
        }

        /// <summary>
        /// 変化情報のための、残り持続ターン回数を返す。
        /// 状態価値そのものよりも、表現のために利用する残りターンであるため、
        /// 経過ターンのみで値を決定する方針。
        /// </summary>
        protected int GetRemainTurns(IPersistentState state)
        {
            // Example: turns 3 with 1 consumed gives 2; the value turns negative once the consumed
            // turns exceed the set turns.
            var remainCount = _turns - state.ConsumedTurns;
            return remainCount;
        }

        public PersistentStateRemainCountInfo MakeRemainInfo(IPersistentState state)
        {
            // Negative remainders after the turns are overrun are shown as 0.
            var remain = System.Math.Max(0, GetRemainTurns(state));
            return new PersistentStateRemainCountInfo(Mathf.Max(0, remain),BattleStatusChangeInfo.RemainingType.Turn);
        }

        public void OnBeginState(CharacterUnit target,IPersistentState state,SkillProcessData processData)
        {
        }

        public void OnBeforeStateEnd(
            CharacterUnit target,IPersistentState state,
            StateEndReason reason,ISkillEffectSet trigger = null)
        {
            
        }
        
        public string DebugDescription => ToString();
    }
}
