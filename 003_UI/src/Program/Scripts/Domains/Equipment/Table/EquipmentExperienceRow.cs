/*
 * One row of a level experience table, pairing a level with its experience value.
 */
namespace Program.Scripts.Domains.Equipment.Table
{
    public class EquipmentExperienceRow
    {
        public EquipmentExperienceRow(int level, int experience)
        {
            Level = level;
            Experience = experience;
        }

        public int Level { get; }
        public int Experience { get; }
    }
}
