/*
 * Runs a skill for its owner: it selects targets, can force a unit in, keeps one target list per
 * effect set instance, enumerates all targets and processes the effect sets.
 */
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public interface ISkillInvoker
    {
        ISkillMaster SkillMaster { get; }
        CharacterUnit OwnerUnit { get; }
        Dictionary<EffectSetInstanceID, List<CharacterUnit>> TargetUnits { get; }

        bool SelectTarget();
        void ForceIncludeTarget(CharacterUnit units);
        IEnumerable<CharacterUnit> EnumAllTargets();
        void ProcessEffectSets();
    }
}
