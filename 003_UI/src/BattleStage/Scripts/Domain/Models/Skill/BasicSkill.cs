/*
 * Active skill bound to the Basic slot that always reports itself basic and ready, ignoring
 * inherited recast and freeze state.
 */
using BattleStage.Scripts.Domain.BattleUnit.Skill;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class BasicSkill : ActiveSkill {

        public BasicSkill(ISkillMaster skill) : base(skill, SkillSlotIndex.Basic)
        {
            
        }

        public override bool IsBasicSkill
        {
            get
            {
                return true;
            }
        }

        public override bool ReadyToUse { get { return true; } }
    }
}
