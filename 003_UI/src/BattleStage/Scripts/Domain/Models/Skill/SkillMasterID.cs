/*
 * Integer ID of a skill master, with a counter that hands out IDs for auto skills.
 */
namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class SkillMasterID : IntIDValueObject
    {
        /// <summary>
        /// Shared by all instances and starting at 1.
        /// </summary>
        private static int _autoIncriment = 1; //ブレなければ値は何でもよい 0だとオートスキルと判定される
        public SkillMasterID(int skillID) : base(skillID){}

        //オートスキル用
        internal static SkillMasterID NewDummy()
        {
            // Post-increment: the first dummy gets 1, the next 2, and so on.
            return new SkillMasterID(_autoIncriment++);
        }

        public SkillMasterID Clone()
        {
            return new SkillMasterID(Value);
        }
    }
}
