/*
 * One row pairing a valuation with the experience gained when equipment is used as material.
 */
namespace Program.Scripts.Domains.Equipment.Table
{
    public class EquipmentExperienceAsMaterialRow
    {
        public EquipmentExperienceAsMaterialRow(int valuation, int experience)
        {
            Valuation = valuation;
            Experience = experience;
        }

        public int Valuation { get; }
        public int Experience { get; }
    }
}
