/*
 * Backs the equipment enhancement screen. It holds one base equipment and a list of selected
 * materials, and from the cost, material-experience and level tables it derives the gold cost, the
 * experience gained and the predicted level. SelectBaseEquipment must come first, because every
 * change in the material count runs a handler that reads the base and its level table.
 * ToggleSelection edits the list, and each change updates the max-level and max-materials flags
 * and renumbers the selection badges. ShowConfirmationSubPage raises OnExecuteEnhance, either at
 * once or after a confirmation page. OnClickEnhanceButton posts the enhancement, reloads the
 * equipment, refreshes gold and then publishes the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Table;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Equipment.Enhance;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Equipment.Enhance
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class EquipmentEnhanceViewModel : IEquipmentEnhanceViewModel
    {
        private const int POPUP_ID_IF_SELECTED_ITEM_MAX_LEVEL = 54;
        private EquipmentViewModel _selectedBaseEquipment;
        private readonly List<Character> _havingCharacters;
        /// <summary>
        /// Grade threshold: any material with Grade 5 or higher makes IsRarityMaterials true, which
        /// sends ShowConfirmationSubPage through the confirmation sub page.
        /// </summary>
        private const int LIMITATION_OF_RARITY_MATERIAL = 5;
        private const int TWO_MATERIALS_SELECTED = 2;
        private const int NO_MATERIALS_SELECTED = 0;
        /// <summary>
        /// Count at which IsSelectedMaterialMaxNum and the max-materials flag become true;
        /// ToggleSelection adds materials without checking it.
        /// </summary>
        private const int MAXIMUM_SELECTED_EQUIPMENT = 10;
        private const int NON_SELECTED_EQUIPMENT_ID = -1;
        /// <summary>
        /// Selected materials in selection order; a material's position here, plus one, is the
        /// number shown on its thumbnail.
        /// </summary>
        private readonly ReactiveCollection<EquipmentViewModel> _selectedEquipmentList =
            new ReactiveCollection<EquipmentViewModel>();

        private readonly ReactiveProperty<Equipments> _havingEquipments = new ReactiveProperty<Equipments>();
        private readonly ReactiveProperty<bool> _isIOS = new ReactiveProperty<bool>();
        private readonly ReactiveProperty<bool> _isChatNoticeIcon = new ReactiveProperty<bool>();
        private readonly ReactiveProperty<IHavePointHeaderAViewModel> _havePointHeaderAViewModel = new ReactiveProperty<IHavePointHeaderAViewModel>();
        private readonly Subject<Unit> _onExecuteEnhance = new Subject<Unit>();
        private readonly Subject<IEnhancementEquipmentResult> _onCompletedEnhance = new Subject<IEnhancementEquipmentResult>();
        /// <summary>
        /// True when the materials already selected would raise the base to its MaxLevel or beyond;
        /// while true, ToggleSelection adds nothing more.
        /// </summary>
        private readonly ReactiveProperty<bool> _onMaxLevel = new ReactiveProperty<bool>(false);
        private readonly ReactiveProperty<bool> _onMaxMaterialsItemSelected = new ReactiveProperty<bool>(false);
        
        /// <summary>
        /// Level-to-experience rows, empty until SelectBaseEquipment supplies them;
        /// GetPredictableLevel needs a row for the base's current level.
        /// </summary>
        private List<EquipmentExperienceRow> _expTable = new List<EquipmentExperienceRow>();
        private const double SAME_TYPE_RATIO = 1.5;
        
        public EquipmentEnhanceViewModel(IHavePointHeaderAViewModel havePointHeaderAViewModel, IPlusButtonViewModel plusButtonViewModel, bool isIos, bool isChatNoticeIcon, Equipments equipments, List<Character> characters, List<EquipmentEnhancementCostRow> costTable, List<EquipmentExperienceAsMaterialRow> materialExpTable)
        {
            _havePointHeaderAViewModel.Value = havePointHeaderAViewModel;
            _isIOS.Value = isIos;
            _isChatNoticeIcon.Value = isChatNoticeIcon;
            _havingEquipments.Value = equipments;
            _havingCharacters = characters;
            PlusButtonViewModel = plusButtonViewModel;
            CostTable = costTable;
            MaterialExpTable = materialExpTable;
            // Subscribes once to count changes of the material list; no base is selected yet at
            // this point.
            HandleChangeOnSelectedMaterials();
        }
        
        public IReadOnlyReactiveProperty<Equipments> HavingEquipments => _havingEquipments;
        public List<Character> HavingCharacters => _havingCharacters;

        public IObservable<IEnumerable<Program.Scripts.Domains.Equipment.Equipment>> OnEquipmentsChanged()
        {
            return _havingEquipments.Value.OnEquipmentsChanged();
        }

        public IReadOnlyReactiveProperty<IHavePointHeaderAViewModel> HavePointHeaderAViewModel =>
            _havePointHeaderAViewModel;

        public IReadOnlyReactiveProperty<int> AcquiredSubCurrencyAmount { get; private set; }
        public IReadOnlyReactiveProperty<int> AcquiredGoldAmount { get; private set; }
        public IReadOnlyReactiveProperty<int> HasCharacterCount { get; private set; }
        public IReadOnlyReactiveProperty<int> CanHaveMaxCharacterCount { get; private set; }
        public IReadOnlyReactiveProperty<string> SortName { get; private set; }
        public List<ICommonEquipmentThumbnailViewModel> EquipThumbnailParameterList { get; private set; }
        public EquipmentViewModel SelectedBaseEquipment => _selectedBaseEquipment;
        public IReadOnlyReactiveCollection<EquipmentViewModel> SelectedMaterialEquipList => _selectedEquipmentList;
        public IPlusButtonViewModel PlusButtonViewModel { get; private set; }
        public List<EquipmentEnhancementCostRow> CostTable { get; private set; }
        public List<EquipmentExperienceAsMaterialRow> MaterialExpTable { get; private set; }

        public IReadOnlyReactiveProperty<int> MaximumEquipmentFrameCount =>
            HavingData.Instance.MaxPossesion.Select(x => x.Equipment).ToReadOnlyReactiveProperty();
        public IObservable<IEnhancementEquipmentResult> OnCompletedEnhanceAsObservable => _onCompletedEnhance.AsObservable();
        public IObservable<bool> OnMaxLevelAsObservable => _onMaxLevel.AsObservable();
        public IObservable<bool> OnMaxMaterialsItemSelectedAsObservable => _onMaxMaterialsItemSelected.AsObservable();

        /// <summary>
        /// Materials in the old list but missing from the new one are unselected, and greyed out if
        /// the max-level flag is set; every remaining material is renumbered from 1.
        /// </summary>
        void HandleSelectMaterials(EquipmentViewModel[] oldList, EquipmentViewModel[] newList)
        {
            oldList.Foreach(equipment =>
            {
                if (!newList.Contains(equipment))
                {
                    equipment.Unselected();
                    // This return only ends the lambda for the current material, so the other
                    // removed materials are still processed.
                    if (!_onMaxLevel.Value) return;
                    equipment.SetGrayOutedFlag(true);
                }
            });
            
            // Numbers follow list order, so removing B from [A, B, C] turns C's badge from 3 into
            // 2.
            newList.Foreach((equipment, index) => { equipment.Selected(index + 1); });
        }

        void HandleChangeOnSelectedMaterials()
        {
            // The empty array and each later snapshot are held until the next count change and
            // only then delivered, so the subscriber gets the list as it was before the change and
            // compares it with the current list.
            Observable.Return(new EquipmentViewModel[0])
                .Merge(_selectedEquipmentList.ObserveCountChanged().Select(_ => _selectedEquipmentList.ToArray()))
                .SelectMany(
                    oldValue => _selectedEquipmentList.ObserveCountChanged().Select(_ => oldValue).First())
                .Subscribe(oldList =>
                {
                    // The count-change handler reads the base equipment and the level table, so
                    // any add, remove or clear requires SelectBaseEquipment to have run first.
                    _onMaxLevel.Value = GetPredictableLevel() >= _selectedBaseEquipment.MaxLevel;
                    _onMaxMaterialsItemSelected.Value = IsSelectedMaterialMaxNum();
                    HandleSelectMaterials(oldList, _selectedEquipmentList.ToArray());
                });
        }

        public void OnClickSortButton()
        {

        }

        public void OnClickSortOrderToggle(SortOrder order)
        {

        }

        public void OnClickResetButton()
        {
        }

        public void OnClickEnhanceButton()
        {
            // The enhancement runs as a coroutine that is started and left running; its result
            // arrives through OnCompletedEnhanceAsObservable.
            Observable.FromCoroutine(ExecuteEnhance).Subscribe();
        }

        public IObservable<Unit> OnExecuteEnhance()
        {
            return _onExecuteEnhance.AsObservable();
        }

        // 必要Gold
        public int RequiredGoldToEnhance
        {
            get
            {
                // The cost per material comes from the row matching the base equipment's
                // Valuation, not each material's; 3 materials at a row cost of 100 give 300. First
                // throws if no row matches, and with no materials the lookup is skipped and the
                // cost is 0.
                var costOfMaterial = SelectedMaterialEquipList.Count > 0
                    ? CostTable.First(row => row.Valuation == _selectedBaseEquipment.Valuation).Cost
                    : 0;
                return SelectedMaterialEquipList.Count * costOfMaterial;
            }
        }

        // 獲得経験値
        public int AcquiredExperience
        {
            get
            {
                var experience = SelectedMaterialEquipList.Sum(equip => {
                    // Each material's experience comes from the row matching its own Valuation;
                    // First throws if that row is missing.
                    var materialExperience = MaterialExpTable.First(row => row.Valuation == equip.Valuation).Experience;
                    if (equip.TypeId.Equals(_selectedBaseEquipment.TypeId))
                    {
                        // Math.Round uses banker's rounding by default: 25 × 1.5 = 37.5 becomes
                        // 38, while 15 × 1.5 = 22.5 becomes 22.
                        materialExperience = (int)Math.Round(materialExperience * SAME_TYPE_RATIO);
                    }
                    return materialExperience;
                });
                return experience;
            }
        }

        // 必要なアイテムにゴールドが足りているか
        public bool IsEnoughMoney() {
            // Compares against the gold shown in the header view model, not against freshly loaded
            // currency data.
            return HavePointHeaderAViewModel.Value.GoldCount >= RequiredGoldToEnhance;
        }

        // 素材に多段階開放済みの装備が入っているか
        bool IsLockedMaterials()
        {
            foreach (var material in SelectedMaterialEquipList)
            {
                if (material.IsLock)
                {
                    return true;
                }
            }
            return false;
        }
        
        // 素材に妖精レア度以上の装備が入っているか
        bool IsRarityMaterials()
        {
            foreach (var material in SelectedMaterialEquipList)
            {
                if (material.Grade >= LIMITATION_OF_RARITY_MATERIAL)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSelectedMaterialMaxNum()
        {
            return _selectedEquipmentList.Count >= MAXIMUM_SELECTED_EQUIPMENT;
        }

        public bool IsSelectedBaseEquipment()
        {
            return !(_selectedBaseEquipment == null);
        }

        public void ToggleSelection(EquipmentViewModel material)
        {
            // The prediction uses the list as it stands before this toggle, so a material can
            // still be added when the current total sits just below MaxLevel, even if that
            // material pushes it over.
            _onMaxLevel.Value = GetPredictableLevel() >= _selectedBaseEquipment.MaxLevel;
            if (material.Equipment.IsSelected.Value)
            {
                // The match is on EquipmentID rather than reference, so a different view model
                // instance of the same equipment still removes the entry.
                var deselectedEquipmentEntity = _selectedEquipmentList
                    .FirstOrDefault(equipment => equipment.EquipmentID == material.EquipmentID);

                if (deselectedEquipmentEntity != null)
                {
                    _selectedEquipmentList.Remove(deselectedEquipmentEntity);
                }
            }
            else
            {
                var added = false;
                // Adding happens only when the max-level flag is false; otherwise the click is
                // ignored.
                if (!_onMaxLevel.Value)
                {
                    _selectedEquipmentList.Add(material);
                    added = true;
                }
                // added is only set on a branch where _onMaxLevel is false, so this popup
                // condition cannot be true as written.
                if(_onMaxLevel.Value &&added)PopupController.Instance
                    .ObservableCommonPopupSelectButton(POPUP_ID_IF_SELECTED_ITEM_MAX_LEVEL)
                    .Subscribe(selectType =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    });
            }
        }

        IEnumerator EnhanceWorks()
        {
            LoadingShortTransition.StartLoading(isLightLoadingPanel: true);
            // The loading panel is marked non-destroyable for the whole post, reload and gold
            // refresh sequence.
            LoadingShortTransition.SetDestroyable(false);
            var baseEquipment = _selectedBaseEquipment.Equipment;
            var yieldPostEnhance = HavingEquipmentComponent
                .Instance
                .PostEnhance(baseEquipment, SelectedMaterialEquipList.Select(equipmentViewModel => equipmentViewModel.Equipment))
                .ToYieldInstruction();
            yield return yieldPostEnhance;
            // A null result ends the sequence, so nothing is reloaded and no completion is
            // published.
            if(yieldPostEnhance.Result==null)yield break;

            var YieldGetEquipment = HavingEquipmentComponent
                .Instance
                .GetEquipmentList()
                .Do(reloadedEquipments =>
                {
                    var characters = _selectedBaseEquipment.HavingCharacterList;
                    // The enhanced equipment is looked up by UserEquipID in the reloaded list, and
                    // the base view model is rebuilt while keeping its previous character list.
                    var enhancedEquipment = reloadedEquipments.Find(yieldPostEnhance.Result.Equipment.UserEquipID);
                    _selectedBaseEquipment = new EquipmentViewModel(enhancedEquipment, characters);
                    // Reload errors are only logged; the gold refresh and the completion event
                    // still follow.
                    HavingEquipments.Value.ReloadEquipments(reloadedEquipments.EnumurateWithSortFilter(EquipmentPageType.EquipmentList));
                }, ex => { Debug.LogError("Failed to reload equipments :" + ex.Message); })
                .ToYieldInstruction();
            yield return YieldGetEquipment;
            // Gold is refreshed before the result is published, so subscribers see updated
            // currency.
            yield return ConsumableCurrencyData.Instance.RefleshGold().StartAsCoroutine();
             
            // call subscriber
            _onCompletedEnhance.OnNext(yieldPostEnhance.Result);
        }

        IEnumerator ExecuteEnhance()
        {
            yield return EnhanceWorks().ToYieldInstruction().WaitingWorksWithLoadingLayer();
        }

        private int GetPredictableLevel()
        {
            // Predicted level = last table row whose Experience is at or below (current level's
            // Experience + CurrentLevelExperiencePoint + acquired experience).
            var remainExp = AcquiredExperience;
            
            // Table rows hold cumulative thresholds by level; with rows L1:0, L2:100, L3:250, a
            // level-2 base with 30 points gaining 150 gives 280, which is level 3.
            var experience = _expTable.First(row => row.Level == _selectedBaseEquipment.CurrentLevel).Experience;
            var currentExp = experience + _selectedBaseEquipment.CurrentLevelExperiencePoint;
            
            var totalExperience = currentExp + remainExp;
            // Last picks by list order, so the table must be in ascending Experience order; Last
            // throws if no row qualifies.
            var level = _expTable.Last(row => totalExperience >= row.Experience).Level;

            return level;
        }

        /// <summary>
        /// Sets the base and its level table together but keeps any materials already selected.
        /// </summary>
        public void SelectBaseEquipment(EquipmentViewModel equipmentViewModel, List<EquipmentExperienceRow> expTable)
        {
            _selectedBaseEquipment = equipmentViewModel;
            _expTable = expTable;
        }

        public void Reset()
        {
            // The list is cleared while the base is still set, because any count-change
            // notification from Clear runs the handler that reads the base.
            _selectedEquipmentList.Clear();
            _selectedBaseEquipment = null;
        }

        public void ResetSelectedEquipment()
        {
            _selectedEquipmentList.Clear();
        }

        /// <summary>
        /// True only when fewer than two materials are selected and the given view model reports
        /// IsSelected.
        /// </summary>
        public bool IsSelectingMatiarialForEnhance(EquipmentViewModel equipmentViewModel)
        {
            var selectingMaterialCount = _selectedEquipmentList.Count;
            var canSelecting = selectingMaterialCount < TWO_MATERIALS_SELECTED;
            var IsSelecting = equipmentViewModel.IsSelected.Value;
            return canSelecting && IsSelecting;
        }

        /// <summary>
        /// True only when no material is selected and the given view model does not report
        /// IsSelected.
        /// </summary>
        public bool IsDeSelectingMatiarialForEnhance(EquipmentViewModel equipmentViewModel)
        {
            var selectingMaterialCount = _selectedEquipmentList.Count;
            var alreadySelected = selectingMaterialCount == NO_MATERIALS_SELECTED;
            var IsNotSelecting = !equipmentViewModel.IsSelected.Value;
            return alreadySelected && IsNotSelecting;
        }

        public void ShowConfirmationSubPage(GameObject parent)
        {
            var isLockedMaterial = IsLockedMaterials();
            var isRarityMaterial = IsRarityMaterials();
            // Without locked or high-grade materials, the execute event fires at once with the
            // confirm sound; otherwise a confirmation page re-raises it only if the player
            // confirms there.
            if (!isLockedMaterial && !isRarityMaterial)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE3);
                _onExecuteEnhance.OnNext(Unit.Default);
                return;
            }
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            var transition = PopupController.Instance.GetTransition<SubPageEquipmentEnhanceGradeLockConfirmationTransition>();
            var viewModel = new EquipmentGradeLockAttentionViewModel(SelectedMaterialEquipList.Cast<ICommonEquipmentThumbnailViewModel>(), isLockedMaterial, isRarityMaterial);
            viewModel.OnExecuteEnhance.Subscribe(_ =>
            {
                _onExecuteEnhance.OnNext(Unit.Default);
            }).AddTo(parent);
            transition.Bind(viewModel);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
        }

        public void RefreshSelectedMaterialEquipmentList()
        {
            // Without a base there is nothing to refresh, and removing items would run the count
            // handler that reads the base.
            if (!IsSelectedBaseEquipment()) return;

            // Materials that no longer appear in the material-select listing are gathered into an
            // array first, then removed in one batch.
            var IsNotHavingEquipmentInSelections = _selectedEquipmentList
            .Where(x => !IsEquipmentEnhanceMaterialSelectHavingEquipmentsList(x.UserEquipID))
            .ToArray();

            _selectedEquipmentList.BatchRemove(IsNotHavingEquipmentInSelections);
        }

        bool IsEquipmentEnhanceMaterialSelectHavingEquipmentsList(int userEquipID)
        {
            // A linear scan of the filtered listing, run once for each selected material.
            foreach (var materialEquip in _havingEquipments.Value.EnumurateWithSortFilter(EquipmentPageType.EquipmentEnhanceMaterialSelect))
            {
                if (materialEquip.UserEquipID == userEquipID)
                {
                    return true;
                }
            }
            return false;
        }
        }
}
