/*
 * Prepares the equipment sale page in two loading rounds. The first round waits on the possession
 * limits, the owned equipment list and the three currency balances together, and LoadEquipmentList
 * stores the fetched equipment in _havingEquipments as a side effect. The second round reads that
 * list, so it can only start afterwards: it loads the grade icons plus one thumbnail and one type
 * icon per owned item. BindLoadedModels builds a sale state store from the sorted and filtered
 * list, binds the view model, and calls SeeEquipments when any shown item is flagged IsNew.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Page.Equipment;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Equipment.Sale;
using UniRx;
using UnityEngine;
using Unit = UniRx.Unit;
using Program.Scripts.Domains.Equipment.Sale;

namespace UI.Scripts.PageTransitions.Equipment
{
    using Unit = UniRx.Unit;
    public class EquipSaleTransition : PageTransition
    {
        /// <summary>
        /// Set only by LoadEquipmentList during the first round and null until then, so the second
        /// round and BindLoadedModels depend on that round having finished.
        /// </summary>
        private Program.Scripts.Domains.Equipment.Equipments _havingEquipments;

        public EquipSaleTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            var requestList = new List<IObservable<Unit>>();
            requestList.Add(HavingData.Instance.RefreshMaxPossession());
            requestList.Add(LoadEquipmentList());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshGold());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshSubCurerncy());

            var yieldRequest = requestList
                .WhenAll()
                .ToYieldInstruction(false);
            yield return AsyncWork.WaitingWorksWithLoadingLayer(yieldRequest);

            requestList.Clear();
            // Grades 1 to 7 inclusive, with two icon variants each, queue 14 requests.
            for (int i = 1; i <= 7; ++i)
            {
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithBG(i).AsUnitObservable());
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithoutBG(i).AsUnitObservable());
            }

            // IDs are not de-duplicated here, so two items sharing a resource ID queue two
            // thumbnail loads.
            foreach (Program.Scripts.Domains.Equipment.Equipment equip in _havingEquipments.HavingEquipments)
            {
                requestList.Add(CommonEquipmentThumbnailLoader.Load(equip.EquipmentResourceId).AsUnitObservable());
                requestList.Add(CommonIconLoader.LoadEquipmentTypeIconImage(equip.TypeId).AsUnitObservable());
            }

            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                requestList.WhenAll().ToYieldInstruction(false)
            );

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var equipmentSaleView = _pageInstance.gameObject.GetComponent<EquipmentSaleView>();

            EquipmentSaleStateStore stateStore = new EquipmentSaleStateStore(_havingEquipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList));
            var viewModel = new EquipmentSaleViewModel(
                stateStore,
                equipmentSaleView.gameObject
            );

            equipmentSaleView.Bind(viewModel);
            if (_havingEquipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList)
                .Any((equip) => equip.IsNew))
            {
                // AddTo ties the subscription to the view's GameObject, so it is disposed when
                // that object is destroyed.
                HavingEquipmentComponent.Instance.SeeEquipments(_havingEquipments).Subscribe()
                    .AddTo(equipmentSaleView.gameObject);    
            }
        }

        private IObservable<Unit> LoadEquipmentList()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments => _havingEquipments = equipments)
                .AsUnitObservable();
        }
    }
}
