/*
 * Base for debug ScriptableObject assets, each of which builds one equipment effect through
 * MakeEquipmentEffect.
 */
using BattleStage.Scripts.Domain.Models.Skill.PseudoSkill;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Debug.Equipment
{
    public abstract class BaseDebugEquipmentEffect : BaseScriptableObject
    {
        public abstract IEquipmentEffect MakeEquipmentEffect();
    }
}
