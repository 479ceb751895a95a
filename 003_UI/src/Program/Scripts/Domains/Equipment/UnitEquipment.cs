/*
 * Links a site string to an equipment ID; both are fixed at construction.
 */
namespace Program.Scripts.Domains.Equipment
{
    public class UnitEquipment
    {
        public UnitEquipment(string site, int equipmentID)
        {
            Site = site;
            EquipmentID = equipmentID;
        }

        public string Site { get; }
        public int EquipmentID { get; }
    }
}
