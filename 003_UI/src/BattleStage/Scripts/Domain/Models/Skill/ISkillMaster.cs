/*
 * Read-only master data of a skill: its name, element, recast turns, ID, evaluator aggregate,
 * effect sets and target selector, each marked Show for the Vexe inspector. Effect sets are
 * exposed twice, as the enumerable EffectSets and as the List AllEffectSets.
 */
using Program.Scripts.Utils;
using System.Collections.Generic;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using BattleStage.Scripts.Domain.Models.Selector;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  public interface ISkillMaster : IDebugDescriptable
  {
    [Show] string Name { get; }
    [Show] Element Element { get; }
    [Show] int RecastTurn { get; }
    [Show] SkillMasterID ID { get; }
    [Show] SkillEvaluatorAggregate EvaluatorAggregate { get; }
    [Show] IEnumerable<ISkillEffectSet> EffectSets { get; }
    [Show] List<ISkillEffectSet> AllEffectSets { get; }
    [Show] TargetSelector TargetSelector { get; }
  }
}
