/*
 * Per-run data of one effect set: its target units, the units being processed, hit data lists
 * keyed by unit ID, and whether processing runs after the state has ended.
 */
using BattleStage.Scripts.Domain.BattleUnit.Skill;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public interface ISkillProcessData
    {
        ISkillEffectSet EffectSet { get; }
        IEnumerable<CharacterUnit> TargetUnits { get; set; }
        IEnumerable<CharacterUnit> ProcessingTargetUnits { get; }
        IList<HitData> GetValues(UnitID unitID);
        IDictionary<UnitID, List<HitData>> ValuesMap { get; }
        bool IsAfterStateEnd { get; set; }
    }
}
