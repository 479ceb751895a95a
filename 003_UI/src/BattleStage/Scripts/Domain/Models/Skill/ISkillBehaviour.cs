/*
 * A skill behaviour bundles its parts, its trigger filters, a factory for trigger handlers and an
 * ID.
 */
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerFilters;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Skill
{
  public interface ISkillBehaviour : IDebugDescriptable
  {
    List<ISkillBehaviourPart> Parts { get; }
    TriggerHandlers.ISkillTriggerHandlerFactory TriggerHandlerFactory { get; }
    List<ISkillBehaveTriggerFilter> Filters { get; }
    SkillBehaviourID ID { get; }
  }
}
