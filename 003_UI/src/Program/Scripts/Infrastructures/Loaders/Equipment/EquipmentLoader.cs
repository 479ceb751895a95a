/*
 * Forwards operations on the player's equipment to IHavingEquipmentHttp without caching. A list
 * fetched earlier is not updated after a lock change, sale or enhancement and has to be fetched
 * again.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Infrastructures.Http.Equipment;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Equipment
{
    public class EquipmentLoader
    {
        private readonly IHavingEquipmentHttp _havingEquipmentHttp;

        public EquipmentLoader(IHavingEquipmentHttp http)
        {
            this._havingEquipmentHttp = http;
        }

        public IObservable<IEnumerable<Domains.Equipment.Equipment>> GetEquipmentList()
        {
            return this._havingEquipmentHttp.GetEquipmentList();
        }

        public IObservable<Unit> SeeEquipments(IEnumerable<Domains.Equipment.Equipment> equipments)
        {
            // The public name differs from the HTTP call: seeing equipment maps to RemoveNewFlag,
            // which takes the same sequence and emits Unit.
            return this._havingEquipmentHttp.RemoveNewFlag(equipments);
        }

        /// <summary>
        /// Takes the raw int userEquipID, whereas Sale takes domain ID values.
        /// </summary>
        public IObservable<Domains.Equipment.Equipment> UpdateLockStatement(int userEquipID, bool isLock)
        {
            return this._havingEquipmentHttp.UpdateLockStatement(userEquipID, isLock);
        }

        public IObservable<EquipmentSellProfits> Sale(IEnumerable<ID> ids)
        {
            return this._havingEquipmentHttp.Sale(ids);
        }

        /// <summary>
        /// The base equipment and its materials are both passed as domain objects rather than IDs.
        /// </summary>
        public IObservable<IEnhancementEquipmentResult> PostEnhance(Domains.Equipment.Equipment equipment, IEnumerable<Domains.Equipment.Equipment> materialEquipments)
        {
            return this._havingEquipmentHttp.PostEnhance(equipment, materialEquipments);
        }
    }
}
