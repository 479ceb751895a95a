/*
 * Exposes read-only data for worn equipment: string ID and resource ID, name, lock flag, grade and
 * level.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public  interface IDuringWearFitmentViewModel
    {
        string EquipmentId { get; }
        string EquipmentResourceID { get; }
        string EquipmentName { get; }
        bool IsLock { get; }
        int EquipmentGrade { get; }
        int EquipmentLevel { get; }
    }
}
