/*
 * Opens the equipment enhancement popup. LoadAsync runs in two stages. The first fetches owned
 * equipment, the possession limit, owned characters, three currencies, and the cost and material
 * experience tables in parallel, and each result is saved to a field. The second loads images for
 * that data: grade icons for grades 1 through 7, a thumbnail and type icon for each owned item,
 * and the equipped icon. BindLoadedModels builds the view model from the saved fields, binds it
 * with the items flagged new, and wires the buttons. It then marks the new items as seen if there
 * are any.
 */
using System.Collections;
using UI.Scripts.Page;
using Program.Scripts.Domains.Equipment.Table;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Equipment.Enhance;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using UI.Scripts.Route;
using System;
using System.Linq;
using UniRx;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Common;
using System.Collections.Generic;
using Logger = UnityEngine.Debug;

namespace UI.Scripts.PageTransitions.Equipment
{
    using Unit = UniRx.Unit;
    public class EquipmentEnhanceTransition : PopupTransition
    {
        #region field

        /// <summary>
        /// Collects the three button subscriptions made in BindLoadedModels.
        /// </summary>
        readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        //受け取るもの
        CategoryPlateViewModel _categoryPlateViewModel;
        Equipments _havingEquipments;
        List<Character> _havingCharacters;
        /// <summary>
        /// These start as empty lists, so a table request that fails leaves an empty table for the
        /// view model rather than null.
        /// </summary>
        List<EquipmentEnhancementCostRow> _costTable = new();
        List<EquipmentExperienceAsMaterialRow> _materialExpTable = new();

        #endregion

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            List<IObservable<Unit>> requestList = new List<IObservable<Unit>>();

            requestList.Add(LoadHavingEquipmentList());
            requestList.Add(HavingData.Instance.RefreshMaxPossession());
            requestList.Add(LoadHavingCharacterList());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshGold());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshMainCurrency());
            requestList.Add(ConsumableCurrencyData.Instance.RefleshSubCurerncy());
            requestList.Add(GetCostTable().AsUnitObservable());
            requestList.Add(GetMaterialExpTable().AsUnitObservable());

            // False keeps a failed request from being thrown into the coroutine, so loading goes
            // on to the second stage.
            var yieldRequest = Observable.WhenAll(requestList)
                .ToYieldInstruction(false);
            yield return yieldRequest.WaitingWorksWithLoadingLayer();

            // The list is reused for the second stage; the first-stage requests have already
            // completed by this point.
            requestList.Clear();
            //数が固定なので手書きで読み込み
            for (int i = 1; i <= 7; ++i)
            {
                // Two icons per grade give 14 requests for grades 1 through 7.
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithBG(i).AsUnitObservable());
                requestList.Add(CommonGradeImageLoader.LoadGradeIconWithoutBG(i).AsUnitObservable());
            }
            // Each owned item adds two requests; for example, 5 items give 10, so the stage waits
            // on 14 + 10 + 1 = 25 requests in all.
            foreach (var equipment in _havingEquipments.HavingEquipments)
            {
                requestList.Add(CommonEquipmentThumbnailLoader.Load(equipment.EquipmentResourceId).AsUnitObservable());
                requestList.Add(CommonIconLoader.LoadEquipmentTypeIconImage(equipment.TypeId).AsUnitObservable());
            }
            requestList.Add(CommonIconLoader.LoadEquippedIcon().AsUnitObservable());

            yield return Observable.WhenAll(requestList)
                .ToYieldInstruction(false)
                .WaitingWorksWithLoadingLayer();
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            // This has to run before the Bind call below, which receives _categoryPlateViewModel.
            SetSubInformationPlateAData();

            var equipmentEnhanceListView = _pageInstance.gameObject.GetComponent<EquipmentEnhanceListView>();
            var header = new HavePointHeaderAViewModel(_pageInstance.gameObject);
            var plusButtonViewModel = new EquipmentPlusButtonViewModel();
            var viewModel = new EquipmentEnhanceViewModel(header, plusButtonViewModel, false, false, _havingEquipments, _havingCharacters, _costTable, _materialExpTable);
            // New items are taken in the order produced by the base-select sort and filter of the
            // owned equipment.
            var newEquipmentList
                = _havingEquipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentEnchanceBaseSelect).Where(eq => eq.IsNew).ToList();
            equipmentEnhanceListView.Bind(viewModel, _categoryPlateViewModel, newEquipmentList);

            // The enhance and set button subscriptions do nothing when clicked.
            _compositeDisposable.Add(
                equipmentEnhanceListView.OnClickEnhanceButton()
                    .Subscribe(_ => { })
            );

            _compositeDisposable.Add(
                equipmentEnhanceListView.OnClickSetButton()
                    .Subscribe(_ => { })
            );

            _compositeDisposable.Add(
                equipmentEnhanceListView.OnClickSortButton()
                    .Subscribe(_ =>
                    {
                        // The sort popup receives the equipment collection's SortFilter and is
                        // opened through the transition controller.
                        var sortTransition = PopupController.Instance.GetTransition<EquipmentSortTransition>();
                        sortTransition.Bind(_havingEquipments.SortFilter);
                        TransitionController.Instance.Transition(sortTransition);
                    })
            );

            // Marking items seen happens only when at least one item is new, and only after the
            // new list has been captured and bound.
            if (newEquipmentList.Count != 0)
                SeeEquipments();

        }

        void SetSubInformationPlateAData()
        {
            _categoryPlateViewModel = new CategoryPlateViewModel("装備品強化");
        }

        void SeeEquipments()
        {
            // The request runs as a coroutine with no further handling: success is ignored, and a
            // failure is only logged.
            HavingEquipmentComponent
                .Instance
                .SeeEquipments(_havingEquipments)
                .StartAsCoroutine(
                    _ => { },
                    ex => Logger.LogError("Failed to Remove New Flag:" + ex.Message));
        }

        IObservable<Unit> LoadHavingEquipmentList()
        {
            // A failure is logged and then rethrown, so it still reaches the WhenAll in LoadAsync.
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipment => _havingEquipments = equipment, ex =>
                {
                    Logger.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                })
                .AsUnitObservable();
        }

        IObservable<Unit> LoadHavingCharacterList()
        {
            // Like the equipment loader, this logs a failure and rethrows it to the caller.
            return GetHavingCharacterComponent
                .Instance
                .GetHavingCharacterList()
                .Do(listCharacters => _havingCharacters = listCharacters, ex =>
                {
                    Logger.LogError("Failed to Character List:" + ex.Message);
                    throw ex;
                })
                .AsUnitObservable();
        }

        IObservable<Unit> GetMaterialExpTable()
        {
            // This logs a failure without throwing; Do still passes the error on to the WhenAll,
            // and the field keeps its earlier list.
            return EquipmentEnhanceComponent.Instance.GetMaterialExperienceTable()
                .Do(x => _materialExpTable = x, ex => Logger.LogError("Failed to get material experience table:" + ex.Message))
                .AsUnitObservable();
        }

        IObservable<Unit> GetCostTable()
        {
            return EquipmentEnhanceComponent.Instance.GetExpCostTable()
                .Do(x => _costTable = x, ex => Logger.LogError("Failed to get cost table:" + ex.Message))
                .AsUnitObservable();
        }
    }
}
