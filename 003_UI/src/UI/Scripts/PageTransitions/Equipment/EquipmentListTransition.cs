/*
 * Prepares the equipment list popup. LoadAsync sets the category title, then fetches owned
 * equipment, currencies, owned characters and possession limits together, with each loader storing
 * its result in a field. Once those finish, it loads thumbnails for the distinct equipment
 * resource IDs along with the grade and type icon sets. BindLoadedModels rebuilds the button
 * subscriptions, binds the view with the stored data and the list of new items, wires the sort
 * button to open a sort popup, and calls SeeEquipments when any shown item is new.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions.Popup.SubPage;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UnityEngine;
using UniRx;
using Unit = UniRx.Unit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.PageTransitions.Equipment
{
    using Unit = UniRx.Unit;
    public class EquipmentListTransition : PopupTransition
    {
        private CategoryPlateViewModel _categoryPlateViewModel;
        /// <summary>
        /// Starts as an empty list, so the field is not null before the character load assigns it.
        /// </summary>
        private List<Character> _havingCharacters = new List<Character>();
        /// <summary>
        /// Null until the first BindLoadedModels, which disposes any previous instance and replaces
        /// it, so rebinding does not stack handlers from an earlier bind.
        /// </summary>
        private CompositeDisposable _compositeDisposable;
        private Program.Scripts.Domains.Equipment.Equipments _havingEquipments;

        public EquipmentListTransition()
        {
        }

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            SetSubInformationPlateAData();
            
            // WaitingWorksWithLoadingLayer rethrows a failure and ends this coroutine, so the
            // loading flag is cleared on the error first.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                        LoadHavingEquipmentList(),
                        ConsumableCurrencyData.Instance.RefleshCurrencies(),
                        LoadHavingCharacterList(),
                        HavingData.Instance.RefreshMaxPossession()
                    )
                    .DoOnError(_ => _loading.Value = false)
                    .ToYieldInstruction(false)
            );

            // Distinct drops repeated IDs: owned items with resource IDs a, a and b yield two
            // thumbnail loads, for a and b.
            IEnumerable<string> equipmentThumbnailResourceIDs = _havingEquipments.HavingEquipments
                .Select((equipment) =>
                         {
                             return equipment.EquipmentResourceId;
                         })
                .Distinct();
            
            yield return AsyncWork.WaitingWorksWithLoadingLayer(
                Observable.WhenAll(
                        CommonEquipmentThumbnailLoader.Load(equipmentThumbnailResourceIDs),
                        CommonGradeImageLoader.LoadGradeIcons(),
                        CommonIconLoader.LoadEquipmentTypeIconImages()
                    ).ToYieldInstruction(false));
            
            _loading.Value = false;
        }

        /// <summary>
        /// Opens a short loading overlay for the call, and both the success callback and the error
        /// callback end it, so a failed request still removes the overlay.
        /// </summary>
        private void SeeEquipments()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            HavingEquipmentComponent.Instance.SeeEquipments(_havingEquipments).StartAsCoroutine(
            (_) =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
            },
            (ex) =>
            {
                Debug.LogError($"Failed to Remove New Flag:{ex.Message}");
                LoadingShortTransition.EndLoading(shortLoadingObject);
            }
            );
        }

        public override void BindLoadedModels()
        {
            _compositeDisposable?.Dispose();
            _compositeDisposable = new CompositeDisposable();
            var equipmentListView = _pageInstance.gameObject.GetComponent<EquipmentListView>();
            var equipmentPlusButtonViewModel = new EquipmentPlusButtonViewModel();
            // Built from the sorted and filtered list, so only new items that the current filter
            // shows are counted; the same list decides below whether SeeEquipments runs.
            List<Program.Scripts.Domains.Equipment.Equipment> newEquipments = _havingEquipments.EnumurateWithSortFilter(
                    EquipmentPageType.EquipmentList)
                .Where((eq) => eq.IsNew)
                .ToList();
            equipmentListView.Bind(
                _categoryPlateViewModel,
                equipmentPlusButtonViewModel,
                _havingEquipments,
                _havingCharacters,
                newEquipments
            );

            _compositeDisposable.Add(
                equipmentListView.OnClickEnhanceButton()
                    .Subscribe(
                        (_) =>
                        {
                        })
            );
            _compositeDisposable.Add(
                equipmentListView.OnClickSetButton()
                    .Subscribe(
                        (_) =>
                        {
                        })
            );
            _compositeDisposable.Add(
                equipmentListView.OnClickSortButton()
                    .Subscribe(
                        (_) =>
                        {
                            // The sort popup is handed the current equipment set's SortFilter
                            // before the transition is started.
                            var sortTransition = PopupController.Instance.GetTransition<EquipmentSortTransition>();
                            sortTransition.Bind(_havingEquipments.SortFilter);
                            TransitionController.Instance.Transition(sortTransition);
                        })
            );

            // Skipped when nothing new is shown, which avoids a request and a loading overlay.
            if (newEquipments.Count != 0)
            {
                SeeEquipments();
            }
        }

        private void SetSubInformationPlateAData()
        {
            // Fixed category title, set before any waiting in LoadAsync.
            _categoryPlateViewModel = new CategoryPlateViewModel("装備品リスト");
        }

        private IObservable<Unit> LoadHavingEquipmentList()
        {
            return HavingEquipmentComponent.Instance.GetEquipmentList()
                .Do(equipment => _havingEquipments = equipment,
                    ex =>
                    {
                        // Logs and rethrows on failure, so the error reaches WhenAll in LoadAsync
                        // and _havingEquipments stays unassigned.
                        Debug.LogError($"Failed to Get:{ex.Message}");
                        throw ex;
                    })
                .AsUnitObservable();
        }
        
        private IObservable<Unit> LoadHavingCharacterList()
        {
            return GetHavingCharacterComponent.Instance.GetHavingCharacterList()
                .Do(
                    listCharacters =>
                    {
                        // Stores the list on success; on failure it logs and rethrows, so the
                        // first round fails.
                        _havingCharacters = listCharacters;
                    },
                    ex =>
                    {
                        Debug.LogError($"Failed to Character List:{ex.Message}");
                        throw ex;
                    }
                )
                .AsUnitObservable();
        }
    }
}
