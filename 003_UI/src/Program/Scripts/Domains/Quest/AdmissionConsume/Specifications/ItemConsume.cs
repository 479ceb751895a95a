/*
 * Represents an item cost by item ID and required amount, both stored privately; as an admission
 * consume it reports 0 AP.
 */
using Program.Scripts.Domains.Item;

namespace Program.Scripts.Domains.Quest.AdmissionConsume.Specifications
{
    public class ItemConsume : IAdmissionConsume
    {
        private ID _id;
        private int _requiredAmount;
        
        public ItemConsume(ID id, int requiredAmount)
        {
            _id = id;
            _requiredAmount = requiredAmount;
        }
        
        public int GetConsumeAp()
        {
            return 0;
        }
    }
}
