/*
 * Read-only description of one effect set of a skill. It holds the behaviours it runs, its
 * persistent state master and its target selector, plus whether that selector overrides the
 * skill's. It also holds its accuracy, trigger priority, set and instance IDs, category, tags and
 * whether it is delayed.
 */
using System;
using BattleStage.Scripts.Domain.Models.Selector;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.JsonParser;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  public interface ISkillEffectSet : IDebugDescriptable
  {
    IEnumerable<ISkillBehaviour> Behaviours { get; }
    MasterPersistentState PersistentState { get; }
    TargetSelector TargetSelector { get; }
    bool HasOverrideTargetSelector { get; }
    float AccuracyRate { get; }
    IComparable TriggerPriority { get; }
    EffectSetID ID { get; }
    EffectSetInstanceID InstanceID { get; }
    Category Category { get; }
    StringTagCollection CategoryTags { get; }
    bool IsDelay { get; }
  }
}
