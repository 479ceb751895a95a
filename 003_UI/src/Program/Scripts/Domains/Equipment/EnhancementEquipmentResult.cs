/*
 * Records the outcome of an enhancement as the result text and the resulting Equipment. ResourceID
 * is copied from that equipment's EquipmentResourceId when the object is constructed, so it does
 * not follow later changes to the equipment.
 */
namespace Program.Scripts.Domains.Equipment
{
    public class EnhancementEquipmentResult : IEnhancementEquipmentResult {
        public string ResourceID { get; private set; }
        public string EnhanceResult { get; private set; }
        public Equipment Equipment { get; private set; }

        public EnhancementEquipmentResult(string enhanceResult, Equipment equipment) {
            ResourceID = equipment.EquipmentResourceId;
            EnhanceResult = enhanceResult;
            Equipment = equipment;
        }
    }
}
