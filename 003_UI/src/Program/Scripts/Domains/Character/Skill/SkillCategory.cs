/*
 * Lists skill slots with Display labels; implicit values run 0 to 3, so BasicSkill is the default.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Character.Skill
{
    public enum SkillCategory
    {
        [Display(Name = "通常攻撃")]
        BasicSkill,
        [Display(Name = "スキル1")]
        ActiveSkill1,
        [Display(Name = "スキル2")]
        ActiveSkill2,
        [Display(Name = "オートスキル")]
        AutoSkill,
    }
}
