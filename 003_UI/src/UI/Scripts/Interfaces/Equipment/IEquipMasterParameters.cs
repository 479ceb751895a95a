/*
 * Exposes master equipment data: integer Id, resource ID, name, grade, EquipType and flavor text.
 */
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipMasterParameters
    {
        int Id { get; }
        string EquipmentResourceID { get; }
        string Name { get; }
        int Grade { get; }
        EquipType TypeId { get; }
        string FlavorText { get; }
    }
}
