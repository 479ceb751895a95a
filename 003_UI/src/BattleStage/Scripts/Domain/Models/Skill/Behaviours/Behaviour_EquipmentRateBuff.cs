/*
 * Equipment buff that scales a parameter by its rate. The base is the parameter's plain value plus
 * any relic-enhancer modifiers already on it.
 */
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public class Behaviour_EquipmentRateBuff : BaseBehaviourStaticBuff, IEquipmentEffect
    {
        public Behaviour_EquipmentRateBuff(UnitStatusParameterType parameterType, float rate)
            : base(parameterType, rate)
        {
        }

        protected override float CalcFinalQuantity(ParameterBase param)
        {
            // Only modifiers present at the moment of the call are summed, so relic enhancers must
            // be applied first to count. Example: plain value 100, enhancer modifiers totalling 20
            // and rate 0.1 give (100 + 20) × 0.1 = 12.
            var enhancedAmount = param.StaticModifiers.Where(x => x is IRelicEnhancerEffect).Sum(x => x.Quantity);
            var additionalVal = param.PlainValue + enhancedAmount;
            return additionalVal * Quantity;
        }

        public override string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
