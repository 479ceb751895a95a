/*
 * Duplicate condition with no JSON settings. It asks each part of each behaviour in the new effect
 * set, in order, to judge the new effect against the earlier state.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Status;
using SimpleJSON;

namespace BattleStage.Scripts.Domain.Models.Skill.Expirators
{
    /// <summary>
    /// 完全に等価な効果を比較する際、Behaviour側が持つ優先度を基に判定する。
    /// </summary>
    public class DuplicateConditon_BehavioursSuperiority : IDuplicateCondition
    {
        public void Initialize(JSONNode node)
        {
        }

        public DuplicationJudgement Judge(IPersistentState earlierState, SkillEffectSet newEffect)
        {
            var parts = newEffect.Behaviours.SelectMany(Behaviours => Behaviours.Parts);
            // The first Overwrite or KeepPrevious wins and stops enumeration; otherwise the last
            // Equivalent is returned, or Undecidable if every part abstains or there are no parts.
            return parts
                .Select(x => x.JudgeDuplication(earlierState, newEffect))
                .GetDeterminedOrLast();
        }

        public string DebugDescription => ToString();
    }
}
