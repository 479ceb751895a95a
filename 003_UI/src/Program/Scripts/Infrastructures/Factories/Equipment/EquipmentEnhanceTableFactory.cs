/*
 * Converts three enhancement table rows into domain rows, casting both columns to int: level to
 * experience threshold, material valuation to gold cost, and material valuation to experience.
 */
using App.Models;
using Program.Scripts.Domains.Equipment.Table;

namespace Program.Scripts.Infrastructures.Factories.Equipment
{
    public static class EquipmentEnhanceTableFactory
    {
        public static EquipmentExperienceRow Make(EquipmentLevelThreshold proto)
        {
            return new EquipmentExperienceRow((int) proto.level, (int) proto.experience);
        }

        public static EquipmentEnhancementCostRow Make(EquipmentMaterialEnhancementGoldTable proto)
        {
            return new EquipmentEnhancementCostRow((int) proto.valuation, (int) proto.consumeGold);
        }

        public static EquipmentExperienceAsMaterialRow Make(EquipmentMaterialEnhancementExperience proto)
        {
            return new EquipmentExperienceAsMaterialRow((int) proto.valuation, (int) proto.experience);
        }
    }
}
