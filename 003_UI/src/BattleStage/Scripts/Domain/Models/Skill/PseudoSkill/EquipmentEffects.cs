/*
 * Self-targeted effect set for equipment effects. Each added effect becomes its own behaviour
 * through AddBehaviourPart.
 */
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill.Behaviours;

namespace BattleStage.Scripts.Domain.Models.Skill.PseudoSkill
{
    // 装備品のエフェクト
    public class EquipmentEffects : BasePseudoPersonalEffectSet
    {
        public EquipmentEffects()
        {
        }

        public void AddEffect(IEquipmentEffect effect)
        {
            AddBehaviourPart(effect);
        }
    }
}
