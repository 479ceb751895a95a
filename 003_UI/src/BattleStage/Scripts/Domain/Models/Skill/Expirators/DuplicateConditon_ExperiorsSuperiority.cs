/*
 * Duplicate condition with no JSON settings that lets the expirators of the new effect's
 * persistent state judge duplication against the earlier state.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 完全に等価な効果を比較する際、Expirator側が持つ優先度を基に判定する。
    /// </summary>
    public class DuplicateConditon_ExperiorsSuperiority : IDuplicateCondition
    {
        public void Initialize(JSONNode node)
        {
        }

        public DuplicationJudgement Judge(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var parts = newEffect.PersistentState.Expirators;
            // Same folding as the behaviour variant: the first decided verdict wins, else the last
            // Equivalent, else Undecidable.
            return parts
                .Select(x => x.JudgeDuplication(earlierState, newEffect))
                .GetDeterminedOrLast();
        }

        public string DebugDescription => ToString();
    }
}
