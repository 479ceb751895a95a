/*
 * Observable equipment operations: fetch the list, mark equipments as seen, set the lock state by
 * user equip ID, enhance one equipment with material equipments, and sell by IDs for profits.
 */
#nullable enable

using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.Sale;
using UniRx;

namespace Program.Scripts.Domains.Equipment
{
    public interface IEquipmentRepository
    {
        IObservable<Equipments> GetEquipmentList();
        IObservable<Unit> SeeEquipments(Equipments equipments);
        IObservable<Equipment> UpdateLockStatement(int userEquipID, bool isLock);
        IObservable<IEnhancementEquipmentResult> PostEnhance(Equipment equipment, IEnumerable<Equipment> materialEquipments);
        IObservable<EquipmentSellProfits> Sale(IEnumerable<ID> ids);
    }
}
