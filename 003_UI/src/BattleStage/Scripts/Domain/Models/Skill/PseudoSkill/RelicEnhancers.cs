/*
 * Self-targeted effect set for relic-enhancer effects. Each added effect becomes its own behaviour
 * through AddBehaviourPart.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    public class RelicEnhancers : BasePseudoPersonalEffectSet
    {
        public RelicEnhancers()
        {
        }

        public void AddEffect(IRelicEnhancerEffect effect)
        {
            AddBehaviourPart(effect);
        }
    }
}
