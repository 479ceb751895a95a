/*
 * Skill master for auto skills, with recast fixed at 0; SkillInvoker tells auto skills apart by
 * this type.
 */
using BattleStage.Scripts.Domain.BattleUnit;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class SkillMaster_Auto : SkillMaster
    {
        public SkillMaster_Auto(
            SkillMasterID id,
            string name,
            Element element) : base(id, name, element, 0)
        {
        }
    }
}
