/*
 * Runs the equipment sale page on top of a shared EquipmentSaleStateStore. Every thumbnail built
 * from the store's base list pushes its equipment into one private subject. The constructor's
 * subscription adds or removes that equipment in the store's selection, up to ten items, with a
 * sound for each outcome. Counts, gold total, sort name and the confirmation list are mapped from
 * store and HavingData streams. The sale button sells directly, or first opens a confirmation
 * popup bound to the same store when the selection holds locked or grade-flagged equipment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Sale;
using Program.Scripts.Domains.Equipment.SortFilterTypes;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Equipment.New;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using EquipmentPlusButtonViewModel = UI.Scripts.Parts.PartsViewModels.Common.EquipmentPlusButtonViewModel;

namespace UI.Scripts.PageViewModels.Equipment.Sale
{
    public class EquipmentSaleViewModel
        : IEquipmentSaleViewModel
    {
        /// <summary>
        /// Upper limit on selected equipment; a pick beyond it is ignored, with no sound and no
        /// change.
        /// </summary>
        private const int MAXIMAM_SELECT_EQUIPMENT = 10;

        public EquipmentSaleViewModel(EquipmentSaleStateStore stateStore, GameObject parent)
        {
            _stateStore = stateStore;

            // The subject exists before any thumbnail is built, so all thumbnails made later share
            // it; the subscription is tied to parent through AddTo and ends when that GameObject
            // is destroyed.
            _materialSelectSubject = new Subject<Program.Scripts.Domains.Equipment.Equipment>();

            // cancelボタンかthumbnail選択イベントを受けてリストを操作する
            _materialSelectSubject
               .Subscribe(equipment =>
                          {
                              // Toggle rule: equipment already selected is removed with SE6;
                              // otherwise it is added with SE5 unless the limit is reached. E.g.
                              // at 9 selected a new pick makes 10, and at 10 a new pick returns
                              // with nothing changed.
                              if (_stateStore.SelelectEquipmentCollection.Contains(equipment))
                              {
                                  // 素材装備品は選択解除
                                  SingletonMonoBehaviour<SoundPlayer>.Instance
                                                                     .PlayCommonSound(SoundTypeCommon.CommonSE6);
                                  _stateStore.SelelectEquipmentCollection.Remove(equipment);
                              }
                              else
                              {
                                  // The limit is checked only when adding, so equipment can always
                                  // be deselected even when the selection is full.
                                  if (_stateStore.SelelectEquipmentCollection.Count >= MAXIMAM_SELECT_EQUIPMENT)
                                  {
                                      return;
                                  }

                                  SingletonMonoBehaviour<SoundPlayer>.Instance
                                                                     .PlayCommonSound(SoundTypeCommon.CommonSE5);
                                  _stateStore.SelelectEquipmentCollection.Add(equipment);
                              }
                          }).AddTo(parent);
        }

        // plus button
        public IPlusButtonViewModel PlusButtonViewModel => new EquipmentPlusButtonViewModel();

        /// <summary>
        /// A new category plate carrying the sale page title is built on every read.
        /// </summary>
        public ICategoryPlateViewModel CategoryPlateViewModel => new CategoryPlateViewModel("装備品売却");

        public IObservable<int> HavingEquipmentCount => HavingData.Instance.HavingEquipmentCount;

        /// <summary>
        /// Keeps only the equipment field of each maximum-possession value.
        /// </summary>
        public IObservable<int> MaxEquipmentCount => HavingData.Instance.MaxPossesion
                                                               .Select(x => x.Equipment);

        public IObservable<int> AcquiredGoldAmount => _stateStore.TotalAcquisitionGold;

        /// <summary>
        /// Each time the base list emits, a new list of SaleCommonEquipmentStatusViewModel is
        /// built. Each one is given the shared selection subject and the store's sale selection
        /// stream, so a tap on any of them reaches the constructor's toggle logic.
        /// </summary>
        public IObservable<List<ICommonEquipmentStatusViewModel>> EquipmentThumbnailList =>
            _stateStore.BaseSelectEquipmentList
                       .Select(sortedList => sortedList
                                            .Select(equipment => new
                                                                     SaleCommonEquipmentStatusViewModel(equipment,
                                                                                                        _materialSelectSubject,
                                                                                                        _stateStore
                                                                                                           .SelectEquipmentListBySale))
                                            .Cast<ICommonEquipmentStatusViewModel>().ToList());

        /// <summary>
        /// Mirrors the store's sale selection, rebuilding the confirmation thumbnails whenever that
        /// selection stream emits.
        /// </summary>
        public IObservable<List<ICommonEquipmentThumbnailViewModel>>
            SaleConfirmThumbnailList => _stateStore.SelectEquipmentListBySale
                                                   .Select(selectList => selectList
                                                                        .Select(equipment => new
                                                                                                 SaleConfirmCommonEquipmentThumbnailViewModel(
                                                                                                      equipment))
                                                                        .Cast<ICommonEquipmentThumbnailViewModel>()
                                                                        .ToList());

        /// <summary>
        /// Maps each sort condition to the display name of its sort type.
        /// </summary>
        public IObservable<string> SortName => _stateStore.BaseSortFileter
                                                          .Select(x => x.SortType.ToDisplayName());

        public void OnClickSortButton()
        {
            var popupTransition = PopupController.Instance.GetTransition<PageTransitions.Popup.SubPage.
                                                                             EquipmentSortTransition>();
            // The popup receives the store's BaseSortFileter subject itself, so whatever the popup
            // publishes reaches every subscriber of that subject, SortName included.
            popupTransition.Bind(_stateStore.BaseSortFileter);
            TransitionController.Instance.Transition(popupTransition);
        }

        /// <summary>
        /// Builds a new condition from the current value with the given order for the sale page,
        /// and publishes it on the same subject.
        /// </summary>
        public void OnClickSortOrderToggle(SortOrder order)
        {
            //順序を逆にする
            _stateStore.BaseSortFileter.OnNext(_stateStore.BaseSortFileter.Value.WithSortOrder(order,
                                                                                                 EquipmentPageType.EquipmentSale));
        }

        /// <summary>
        /// Emits only when the selection moves between empty and non-empty: a count of 0 to 1 gives
        /// true, 1 to 2 gives nothing, and 2 to 0 gives false.
        /// </summary>
        public IObservable<bool> SelectAnyEquipment => _stateStore.SelelectEquipmentCollection
                                                                  .ObserveCountChanged()
                                                                  .Select(x => x > 0)
                                                                  .DistinctUntilChanged();

        public void OnClickResetButton()
        {
            // Empties the selection in one step; a non-empty selection dropping to zero makes
            // SelectAnyEquipment emit false.
            _stateStore.SelelectEquipmentCollection.Clear();
        }

        public void OnClickDetermination()
        {
        }

        public void OnClickCancelButton()
        {
        }

        public void OnClickSaleButton()
        {
            // 売却装備にロック、ハイレアがありならば、確認表示
            if (_stateStore.IsShowLockEquip() || _stateStore.IsShowGradeLock())
            {
                // Only the confirmation path plays SE1; the direct sale below plays no sound here.
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                var transition = PopupController.Instance
                                                .GetTransition<GradeLockConfirmationEquipmentSaleTransition>();
                // The popup is bound to the same store, so its accept sells exactly the current
                // selection.
                transition.Bind(_stateStore);
                TransitionController.Instance.Transition(transition);
                // Returning here keeps the sale from running until the popup's accept is pressed.
                return;
            }

            // No locked or flagged equipment is in the selection, so the sale runs immediately.
            _stateStore.DoSell();
        }

        private readonly EquipmentSaleStateStore _stateStore;
        private readonly Subject<Program.Scripts.Domains.Equipment.Equipment> _materialSelectSubject;
    }
}
