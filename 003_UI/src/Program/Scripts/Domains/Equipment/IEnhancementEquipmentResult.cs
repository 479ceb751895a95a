/*
 * Carries the outcome of an enhancement: a result string, a resource ID and an Equipment.
 */
#nullable enable

namespace Program.Scripts.Domains.Equipment
{
    public interface IEnhancementEquipmentResult
    {
        string ResourceID { get; }
        string EnhanceResult { get; }
        Equipment Equipment { get; }
    }
}
