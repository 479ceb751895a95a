/*
 * One item gained from a sale: a master ID and a count, plus a per-level count increase that only
 * the three-argument constructor sets and that no member exposes.
 */
namespace Program.Scripts.Domains.Equipment.Sale
{
    public class EquipmentSellProfit
    {
        private readonly uint _masterID;
        private readonly uint _count;
        private readonly float _increaseCountPerLevel;

        public EquipmentSellProfit(uint masterID, uint count, float increaseCountPerLevel)
        {
            _masterID = masterID;
            _count = count;
            _increaseCountPerLevel = increaseCountPerLevel;
        }

        /// <summary>
        /// The two-argument form sets the per-level increase to zero.
        /// </summary>
        public EquipmentSellProfit(uint masterID, uint count)
        {
            _masterID = masterID;
            _count = count;
            _increaseCountPerLevel = 0;
        }

        public uint MasterID { get { return this._masterID; } }
        public uint Count { get { return this._count; } }
    }
}
