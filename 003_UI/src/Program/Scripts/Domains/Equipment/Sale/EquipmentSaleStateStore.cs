/*
 * Holds the state of the equipment sale screen: the owned equipment, the current sort and filter,
 * and the equipment chosen to sell. Each new sort and filter value re-derives the sellable list,
 * and changes in the selection count drive the selected list and its total sell gold. DoSell sends
 * the selected IDs, closes popups, reloads owned equipment and currencies, then re-emits the
 * filter so the list refreshes, clears the selection and shows a success popup.
 */
using Program.Scripts.Domains.Equipment.EquipmentSortFilter;
using Program.Scripts.Domains.MyData;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Domains.Equipment.Sale
{
    public class EquipmentSaleStateStore
    {
        /// <summary>
        /// Common popup shown after a sale completes.
        /// </summary>
        private const int SUCCESS_SELL_POPUP_ID = 66;

        private List<Equipment> _havingEquipments;
        public readonly BehaviorSubject<EquipmentSortAndFilter> BaseSortFileter;
        public readonly ReactiveCollection<Equipment> SelelectEquipmentCollection;

        /// <summary>
        /// Any selected equipment with Grade at or above this value makes IsShowGradeLock return
        /// true.
        /// </summary>
        private const int LOCK_GRADE = 5;

        public EquipmentSaleStateStore(List<Equipment> havingEquipments)
        {
            _havingEquipments = havingEquipments;
            SelelectEquipmentCollection = new ReactiveCollection<Equipment>();
            // Starts from the default sort and filter for the sale page; the BehaviorSubject
            // replays the latest value to each new subscriber.
            BaseSortFileter = new BehaviorSubject<EquipmentSortAndFilter>(EquipmentSortAndFilter.Default(EquipmentPageType.EquipmentSale));
        }

        public IObservable<IOrderedEnumerable<Equipment>> BaseSelectEquipmentList =>
            this.BaseSortFileter
                .Select(condition =>
                {
                    // Equipped items are never offered for sale. The field is read on each
                    // emission, so a list replaced in RefleshAfterSell is picked up.
                    var targetEquipments = _havingEquipments.Where(x => x.IsEquiped == false);
                    var conditionSource = condition.Apply(targetEquipments);
                    // Materials form the primary grouping: a descending sort puts non-materials
                    // first, because false orders before true, and otherwise materials come first.
                    // LINQ sorting is stable, so the order from Apply is kept inside each group.
                    if (condition.SortOrder == SortOrder.Descending)
                    {
                        return conditionSource.OrderBy(x => x.IsMaterial);
                    }
                    return conditionSource.OrderByDescending(x => x.IsMaterial);
                });
        /// <summary>
        /// Emits the current count on subscribe and on each later count change.
        /// DistinctUntilChanged drops repeats, so swapping an item without changing the count emits
        /// nothing; each emission is a fresh copy of the selection.
        /// </summary>
        public IObservable<List<Equipment>> SelectEquipmentListBySale =>
            this.SelelectEquipmentCollection
                .ObserveCountChanged(true)
                .DistinctUntilChanged()
                .Select(x => SelelectEquipmentCollection.ToList());

        /// <summary>
        /// Sums SellGold over the selection; an empty selection gives 0.
        /// </summary>
        public IObservable<int> TotalAcquisitionGold =>
            SelectEquipmentListBySale
                .Select(selectList => selectList.Select(x => x.SellGold).Sum());

        public bool IsShowGradeLock() => SelelectEquipmentCollection.Any(x => x.Grade >= LOCK_GRADE);
        public bool IsShowLockEquip() => SelelectEquipmentCollection.Any(x => x.IsLock);


        /// <summary>
        /// The loading screen starts before the request. EndLoading is reached on success and on
        /// error.
        /// </summary>
        public void DoSell()
        {
            LoadingShortTransition.StartLoading();
            var ids = this.SelelectEquipmentCollection.Select(x => x.ID);
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeSpecial.SpecialSE13);
            // After the sale, every popup closes and the owned list and currencies reload; First
            // takes only the first result of that reload.
            EquipmentSaleComponent.GetInstance()
                .Sale(ids)
                .Do(_ => PopupController.Instance.CloseAllImmediately())
                .SelectMany(result => RefleshAfterSell())
                .First()
                .Subscribe(result=>
                {
                    // Re-emitting the current filter re-runs BaseSelectEquipmentList against the
                    // reloaded list.
                    BaseSortFileter.OnNext(BaseSortFileter.Value);
                    // Clearing makes the count stream emit 0, which resets the total gold.
                    SelelectEquipmentCollection.Clear();
                    LoadingShortTransition.EndLoading();
                    PopupController.Instance.ObservableCommonPopupSelectButton(SUCCESS_SELL_POPUP_ID)
                        .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine());
                }, _ => LoadingShortTransition.EndLoading());
        }

        /// <summary>
        /// Reloads owned equipment and currencies together and emits one Unit once both finish.
        /// </summary>
        private IObservable<Unit> RefleshAfterSell()
        {
            var havingEquipment = Components.Equipment.HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipments =>
                {
                    // Until this point the field shares the list passed to the constructor, so
                    // clearing it also empties that caller's list.
                    this._havingEquipments.Clear();
                    this._havingEquipments = equipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList);
                })
                .AsUnitObservable();

            var refleshConsumableCurrency = ConsumableCurrencyData.Instance.RefleshCurrencies();
            return Observable.WhenAll(havingEquipment, refleshConsumableCurrency);
        }
    }
}
