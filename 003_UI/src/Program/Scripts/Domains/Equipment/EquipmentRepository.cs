/*
 * Provides a lazily created singleton that hands equipment requests to an EquipmentLoader backed
 * by HavingEquipmentHttp on the shared ApiClient. Listing wraps each list the loader emits in an
 * Equipments object tagged as EquipmentPageType.EquipmentList. Marking items as seen, lock
 * updates, enhancement and sale pass through to the loader, and its observables are returned
 * unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Infrastructures.Http.Equipment;
using Program.Scripts.Infrastructures.Loaders.Equipment;
using UI.Scripts.PageViewModels.Equipment;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Domains.Equipment
{
    public class EquipmentRepository : IEquipmentRepository
    {
        private static EquipmentRepository _instance;
        private readonly EquipmentLoader _havingEquipmentLoader;

        private EquipmentRepository(EquipmentLoader havingEquipmentLoader)
        {
            _havingEquipmentLoader = havingEquipmentLoader;
        }

        /// <summary>
        /// The first call builds the HTTP client and loader, and later calls return the same
        /// instance, so all callers share one loader.
        /// </summary>
        public static EquipmentRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            var http = new HavingEquipmentHttp(ApiClient.GetInstance());
            _instance = new EquipmentRepository(new EquipmentLoader(http));

            return _instance;
        }
        
        /// <summary>
        /// リストの取得
        /// </summary>
        public IObservable<Equipments> GetEquipmentList()
        {
            // Each emitted list gets a new Equipments wrapper; nothing is cached here.
            return _havingEquipmentLoader.GetEquipmentList().Select(equipmentList =>
            {
                return new Equipments(equipmentList, EquipmentPageType.EquipmentList);
            });
        }

        public IObservable<Unit> SeeEquipments(Equipments equipments)
        {
            // Only the items that EnumurateNewEquipment yields are sent to the loader, not the
            // whole collection.
            return _havingEquipmentLoader.SeeEquipments(equipments.EnumurateNewEquipment());
        }

        public IObservable<Equipment> UpdateLockStatement(int userEquipID, bool isLock)
        {
            return _havingEquipmentLoader.UpdateLockStatement(userEquipID, isLock);
        }

        public IObservable<IEnhancementEquipmentResult> PostEnhance(Equipment equipment,
            IEnumerable<Equipment> materialEquipments)
        {
            return _havingEquipmentLoader.PostEnhance(equipment, materialEquipments);
        }

        public IObservable<EquipmentSellProfits> Sale(IEnumerable<ID> ids)
        {
            // Ids are passed to the loader as given; this method does no filtering or checks.
            return _havingEquipmentLoader.Sale(ids);
        }
        
    }
}
