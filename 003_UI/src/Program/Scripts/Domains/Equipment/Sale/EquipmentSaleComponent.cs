/*
 * Lazily created singleton that forwards equipment sale requests to the equipment repository and
 * returns the repository's observable of sale profits unchanged.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Equipment.Sale
{
    public class EquipmentSaleComponent
    {
        private static EquipmentSaleComponent _instance;

        private readonly IEquipmentRepository _equipmentRepository;

        private EquipmentSaleComponent()
        {
            this._equipmentRepository = EquipmentRepository.GetInstance();
        }


        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards.
        /// </summary>
        public static EquipmentSaleComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EquipmentSaleComponent();

            return _instance;
        }

        public IObservable<EquipmentSellProfits> Sale(IEnumerable<ID> ids)
        {
            return _equipmentRepository.Sale(ids);
        }
    }
}
