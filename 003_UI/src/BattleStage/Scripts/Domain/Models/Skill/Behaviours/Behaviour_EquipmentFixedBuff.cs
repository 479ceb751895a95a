/*
 * Equipment buff that adds its stored quantity unchanged to the chosen parameter, whatever the
 * parameter's current value.
 */
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public class Behaviour_EquipmentFixedBuff : BaseBehaviourStaticBuff, IEquipmentEffect
    {
        public Behaviour_EquipmentFixedBuff(UnitStatusParameterType parameterType, float rate)
            : base(parameterType, rate)
        {
        }

        /// <summary>
        /// The constructor argument named rate is stored as Quantity and used as a flat amount: a
        /// quantity of 5 adds exactly 5.
        /// </summary>
        protected override float CalcFinalQuantity(ParameterBase param)
        {
            return Quantity;
        }

        public override string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
