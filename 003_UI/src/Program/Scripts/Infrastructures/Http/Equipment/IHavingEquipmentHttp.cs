/*
 * Held-equipment calls: list, remove the new flag, set the lock by int ID, sell by Equipment.ID,
 * and enhance. The inputs differ by call: whole Equipment objects, an int user equip ID, or
 * Equipment.ID values.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Sale;

namespace Program.Scripts.Infrastructures.Http.Equipment
{
    public interface IHavingEquipmentHttp
    {
        IObservable<IEnumerable<Domains.Equipment.Equipment>> GetEquipmentList();
        
        /// <summary>
        /// 新規獲得装備のフラグを外す
        /// </summary>
        /// <param name="equipments">対象となる装備群</param>
        IObservable<Unit> RemoveNewFlag(IEnumerable<Domains.Equipment.Equipment> equipments);

        /// <summary>
        /// 装備のロック状態を設定する
        /// </summary>
        /// <param name="userEquipID">装備固有ID</param>
        /// <param name="isLock">ロック状態</param>
        IObservable<Domains.Equipment.Equipment> UpdateLockStatement(int userEquipID, bool isLock);

        /// <summary>
        /// 装備を売却する
        /// </summary>
        IObservable<EquipmentSellProfits> Sale(IEnumerable<Domains.Equipment.ID> ids);

        /// <summary>
        /// Takes the target Equipment and a sequence of material Equipment objects, and emits an
        /// IEnhancementEquipmentResult.
        /// </summary>
        IObservable<IEnhancementEquipmentResult> PostEnhance(Domains.Equipment.Equipment equipment,
            IEnumerable<Domains.Equipment.Equipment> materialEquipments);
    }
}
