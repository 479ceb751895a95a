/*
 * Supplies one shared revive skill, built on first use and cached in a static field for every
 * later caller.
 */
using System.Collections.Generic;
using BattleStage.Scripts;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.TriggerHandlers;

namespace Program.Scripts.Domains.Battle
{
    public static class SkillMasterFactory
    {
        private static ISkillMaster _reviveSkill;

        public static ISkillMaster FullReviveSkill
        {
            get
            {
                // Lazy creation: the first read builds the skill and every later read returns the
                // same instance.
                if (_reviveSkill == null)
                {
                    _reviveSkill = MakeReviveSkill();
                }

                return _reviveSkill;
            }
        }

        private static ISkillMaster MakeReviveSkill()
        {
            var skillMaster = new SkillMaster(new SkillMasterID(-1), "蘇生", Element.NORMAL, int.MaxValue);
            // The skill carries exactly one behaviour part, Behaviour_Revive, wrapped in a
            // SkillBehaviour together with the on-use handler.
            var reviveBehaviour = new Behaviour_Revive();
            var onUseHandler = new Factory_OnUseHandler();
            var skillBehaviour = new SkillBehaviour(
                new List<ISkillBehaviourPart> { reviveBehaviour },
                onUseHandler,
                null,
                null);

            var effectSet = new SkillEffectSet(
                EffectSetID.Empty,
                skillMaster,
                Category.Revive,
                new List<string>(),
                null,
                new List<ISkillBehaviour> { skillBehaviour },
                1f,
                double.MaxValue,
                false,
                null,
                null,
                null);
            // The effect set takes the skill master in its constructor, so it can only be added to
            // AllEffectSets after both exist.
            skillMaster.AllEffectSets.Add(effectSet);

            return skillMaster;
        }
    }
}
