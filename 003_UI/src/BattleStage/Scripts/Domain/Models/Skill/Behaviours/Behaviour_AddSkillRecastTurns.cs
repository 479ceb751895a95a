/*
 * When triggered, adds a fixed number of turns to the recast of every non-basic usable active
 * skill of the target. A negative value shortens the recast. The part holds no hook and does
 * nothing when the state ends. Duplicate states are judged by comparing turn counts with
 * AcceptGreater.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Expirators;
using BattleStage.Scripts.Domain.Models.Status;
using Program.Scripts.Extensions;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    /// <summary>
    /// 効果時にスキルのリキャストターンを増減させる
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebugDescription}")]
    public class Behaviour_AddSkillRecastTurns : ISkillBehaviourPart
    {
        public const string JN_TURNS = "turns";
        private int _turns;


        private readonly BehaviourPartID _id = BehaviourPartID.New();


        public BehaviourPartID ID { get { return _id; } }

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            // Can be negative, which brings skills back into use sooner.
            _turns = args[JN_TURNS].AsInt;
        }

        public Expirators.DuplicationJudgement JudgeDuplication(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var found = this.FindSame<Behaviour_AddSkillRecastTurns>(earlierState);
            if (null == found) return Expirators.DuplicationJudgement.Undecidable;// 未判定（異なる）
            return found._turns.AcceptGreater(_turns);
        }

        public void OnBeginState(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, SkillProcessData processData)
        {
        }

        public void OnTriggered(ISkillBehaviour behaviour, SkillProcessData processData,
          CharacterUnit target, IPersistentState state = null)
        {
            target.CharacterSkills.NonBasicUsableActiveSkills.Foreach((skill) =>
            {
                // This goes through the RecastTurnNum setter, which rebases on the current turn or
                // on the freeze turn. Example: 2 turns remaining plus 3 gives current turn + 5.
                // With -3, availability lands on current turn - 1, which reads as 0 and counts as
                // ready.
                skill.RecastTurnNum += _turns;
            });
        }

        public void OnBeforeStateEnd(ISkillBehaviour behaviour, CharacterUnit target, IPersistentState state, Domain.Models.Skill.StateEndReason reason, ISkillEffectSet trigger = null)
        {
        }

        public string DebugDescription { get { return this.ToString(); } }

    }
}
