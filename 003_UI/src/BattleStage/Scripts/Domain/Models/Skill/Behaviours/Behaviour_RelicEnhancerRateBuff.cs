/*
 * Relic-enhancer buff that adds a share of a parameter's plain value and ignores other modifiers.
 * It is marked IRelicEnhancerEffect, the kind of modifier the equipment rate buff adds into its
 * base.
 */
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using BattleStage.Scripts.Domain.Models.Status;

namespace BattleStage.Scripts.Domain.Models.Skill.Behaviours
{
    public class Behaviour_RelicEnhancerRateBuff : BaseBehaviourStaticBuff, IRelicEnhancerEffect
    {
        public Behaviour_RelicEnhancerRateBuff(UnitStatusParameterType parameterType, float rate)
            : base(parameterType, rate)
        {
        }

        protected override float CalcFinalQuantity(ParameterBase param)
        {
            // Example: plain value 100 and rate 0.2 give 20.
            return param.PlainValue * Quantity;
        }

        public override string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
