/*
 * Runs the equipment enhancement page in two modes: first a base item is picked, then material
 * items are picked from the same slide list. UpdateViewItems binds the list, and the list's
 * selection events drive SelectBaseEquipment and material toggling on EquipmentEnhanceViewModel.
 * Picking a base loads an experience table into _expTable, which every level, gauge and
 * required-experience figure is read from. Button handlers and the enhance-completion stream drive
 * the Animator through PlayAnimation observables, which start only when subscribed. When an
 * enhance completes, the result page opens and the view resets to material or base selection,
 * depending on whether the base reached its max level.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Equipment;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.Table;
using Program.Scripts.Extensions;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment.Enhance;
using UI.Scripts.PageViewModels.Equipment.Enhance;
using UI.Scripts.PageViewModels.SubTutorial;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Utils;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Equipment;
using UI.Scripts.Sound;
using UnityEngine;
using UnityEngine.UI;
using UiEffect;
using UniRx;
using UI.Scripts.Common.AssetBundle;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.PageViewModels.Equipment
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;

    public class EquipmentEnhanceListView : MonoBehaviour
    {
        const string PAGE_IN_ANIMATION_NAME = "EquipEnhance_PageIn";
        const string BASE_SELECT_ANIMATION_NAME = "EquipEnhance_BaseSelect";
        const string BASE_UN_SELECT_ANIMATION_NAME = "EquipEnhance_BaseUnSelect";
        const string BASE_CANCEL_ANIMATION_NAME = "EquipEnhance_BaseCancel";
        const string BASE_MATERIAL_ANIMATION_NAME = "EquipEnhance_MaterialSelect";
        const string BASE_CONFIRM_ANIMATION_NAME = "EquipEnhance_Confirm";
        const string BASE_CONFIRM_CANCEL_ANIMATION_NAME = "EquipEnhance_ConfirmCancel";
        const string EXP_RATE_TEXT_FORMAT = "{0}%";
        /// <summary>
        /// Passed as the popup id to OpenAndCloseCommonPopup when the player lacks gold for the
        /// enhancement.
        /// </summary>
        const int POPUP_ID_SHORTAGE_GOLD = 53;
        const string LV_FORMAT = "Lv{0}";
        /// <summary>
        /// Rich-text wrapper applied to the required-gold figure only when the player's gold is
        /// below the cost.
        /// </summary>
        const string NEED_GOLD_FORMAT = "<Color=red>{0}</color>";
        const string LIST_TEXT_SELECT_MATERIAL = "素材装備品選択";
        const string LIST_TEXT_SELECT_BASE = "ベース装備品選択";

        [SerializeField] Animator _animator;

        [SerializeField] NodeFactory _slideListFPartsNode;
        [SerializeField] Image _pageInnerEquipImage_Up;

        [SerializeField] Text _equipNameText;
        [SerializeField] Text _currentLevelNumberText;
        [SerializeField] Text _afterLevelNumberText;
        [SerializeField] Image _expGauge;
        [SerializeField] Text _expRateText;
        [SerializeField] Text _needExpNumberText;
        [SerializeField] Text _needExpFixedText;
        [SerializeField] Text _acquisitionExpNumberText;
        [SerializeField] Image _thumbnailLockIcon;
        [SerializeField] Image _thumbnailGradeIcon;
        [SerializeField] Image _thumbnailTypeIcon;
        [SerializeField] Image _levelMaxIcon;
        [SerializeField] Text _needGoldNumberText;
        [SerializeField] Text _needGoldNumberTextConfirm;
        [SerializeField] Image _needGoldNumberIcon;
        [SerializeField] Image _needGoldNumberIconConfirm;
        [SerializeField] Text _sortNameText;
        [SerializeField] Text _listTitleText;
        [SerializeField] Text _haveEquipNumberTextCurrent;
        [SerializeField] Text _haveEquipNumberTextMax;
        [SerializeField] Button _sortButton;
        [SerializeField] Toggle _sortOrderToggle;
        [SerializeField] Button _setButton;
        [SerializeField] Button _enhanceButton;
        [SerializeField] Button _cancelButton;
        [SerializeField] Button _resetButton;
        [SerializeField] Button _cancelEnhanceButton;
        [SerializeField] Button _confirmButton;
        [SerializeField] GameObject _footerAViewNode;
        [SerializeField] FooterAView _footerA;
        [SerializeField] NodeFactory _categoryPlateViewNode;
        [SerializeField] [Tooltip("ポイントヘッダーA")] NodeFactory _havePointPartsNode;
        [SerializeField] GameObject _chatButton;
        [SerializeField] GameObject _chatButtonNode;

        /// <summary>
        /// Slots for the chosen-material thumbnails on the confirm screen; LoadSelectedItem fills
        /// them by index, so there must be at least as many slots as materials that can be
        /// selected.
        /// </summary>
        [SerializeField] NodeFactory[] _selectedEquipments;

        /// <summary>
        /// Base item currently chosen; set in SelectBaseEquipment and cleared to null when the page
        /// goes back to base selection.
        /// </summary>
        EquipmentViewModel _baseEquipmentViewModel;
        [SerializeField] NodeFactory _plusButtonEquipPartsNode;

        SlideListFView _slideListFView = null;
        /// <summary>
        /// Cumulative experience threshold per level for the current base item, replaced each time
        /// LoadBaseSelectionInformation runs; level math here and on the result page reads from it.
        /// </summary>
        List<EquipmentExperienceRow> _expTable = new List<EquipmentExperienceRow>();

        /// <summary>
        /// Last mode applied to the sort toggle; SetSortToggleState compares against it so the
        /// toggle is only reset when the mode actually changes.
        /// </summary>
        EquipmentPageType _equipPageType = EquipmentPageType.EquipmentEnchanceBaseSelect;
        /// <summary>
        /// Items flagged as newly obtained, handed through unchanged to every slide-list Bind.
        /// </summary>
        List<Equipment> _newEquipments = null;

        public IObservable<Unit> OnClickSortButton()
        {
            return _sortButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickSetButton()
        {
            return _setButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickEnhanceButton()
        {
            return _enhanceButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickCancelButton()
        {
            return _cancelButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickResetButton()
        {
            return _resetButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickConfirmButton()
        {
            return _confirmButton.OnClickAsObservable();
        }

        public IObservable<Unit> OnClickCancelEnhanceButton()
        {
            return _cancelEnhanceButton.OnClickAsObservable();
        }

        /// <summary>
        /// Hides the slide list and binds each selected material to the thumbnail in the matching
        /// slot, so slot i shows SelectedMaterialEquipList[i].
        /// </summary>
        void LoadSelectedItem(EquipmentEnhanceViewModel viewModel)
        {
            _slideListFPartsNode.SetActive(false);
            for (var i = 0; i < viewModel.SelectedMaterialEquipList.Count; i++)
            {
                var thumbnailView = _selectedEquipments[i].Instance.GetComponent<CommonEquipmentThumbnail>();
                var selectedEquipmentViewModel = viewModel.SelectedMaterialEquipList[i];
                thumbnailView.Bind(selectedEquipmentViewModel);
			}
        }

        /// <summary>
        /// Only slots that currently hold an instance are destroyed, so this can be called
        /// repeatedly or with nothing selected.
        /// </summary>
        void CleanEnhanceSelectedMaterialsNode()
        {
            _selectedEquipments
                .Where(node => node.HasInstance)
                .Foreach(node => node.Destroy());
        }

        /// <summary>
        /// The slide list is shown as soon as this method is called, not when the result is
        /// subscribed; the thumbnails are destroyed only after the confirm-cancel animation
        /// completes.
        /// </summary>
        IObservable<Unit> CancelEnhanceObservable()
        {
            _slideListFPartsNode.SetActive(true);

            return PlayEquipEnhanceConfirmCancelAnimation()
                .DoOnCompleted(() =>
                {
                    CleanEnhanceSelectedMaterialsNode();
                });
        }

        /// <summary>
        /// The popup is opened on a one-item stream and its body text is formatted with a fixed
        /// word; any error is logged, and the subscription is tied to this component's lifetime.
        /// </summary>
        void SubscribePopupShortageGold(EquipmentEnhanceViewModel viewModel)
        {
            Observable.ReturnUnit()
            .OpenAndCloseCommonPopup(POPUP_ID_SHORTAGE_GOLD, t =>
            {
                t.FormatBodyText("強化");
            })
            .Subscribe(_ =>
            {
            }, Debug.LogException).AddTo(this);
        }

        /// <summary>
        /// The UI side effects run for each value only while something subscribes;
        /// HandleGrayOutAllUnSelectedMaterial is that subscriber. At max level, the max icon shows,
        /// the need-experience texts hide and the after-level gradient turns on.
        /// </summary>
        public IObservable<bool> OnMaxLevelObservable(EquipmentEnhanceViewModel equipmentEnhanceViewModel)
        {
            return equipmentEnhanceViewModel.OnMaxLevelAsObservable
                .Do(isMax =>
                {
                    _levelMaxIcon.gameObject.SetActive(isMax);
                    _needExpFixedText.gameObject.SetActive(!isMax);
                    _needExpNumberText.gameObject.SetActive(!isMax);
                    _afterLevelNumberText.GetComponent<GradientColor>().enabled = isMax;
                });
        }

        /// <summary>
        /// Unselected materials are grayed when either the base would reach max level or the
        /// material limit is hit. Skip(1) drops the first combined value, and DistinctUntilChanged
        /// makes the gray state change only when the combined flag flips.
        /// </summary>
        void HandleGrayOutAllUnSelectedMaterial(EquipmentEnhanceViewModel equipmentEnhanceViewModel)
        {
            var onMaxMaterialsItemSelected = equipmentEnhanceViewModel.OnMaxMaterialsItemSelectedAsObservable;

            OnMaxLevelObservable(equipmentEnhanceViewModel).CombineLatest(
                    onMaxMaterialsItemSelected,
                    (isMaxLevel, isMaxMaterials) =>
                        isMaxLevel || isMaxMaterials
                ).Skip(1).DistinctUntilChanged().Subscribe(shouldGrayOut =>
                   {
                       GrayOutAllUnSelectedMaterial(equipmentEnhanceViewModel, shouldGrayOut);

                   }).AddTo(this);
        }

        /// <summary>
        /// Wires the whole page to the view model; every subscription is added to this component,
        /// so all end when it is destroyed.
        /// </summary>
        public void Bind(EquipmentEnhanceViewModel equipmentEnhanceViewModel, ICategoryPlateViewModel categoryPlateViewModel, List<Equipment> newEquipments)
        {
            _newEquipments = newEquipments;

            // The public OnClickSortButton only exposes the stream; this subscription is what
            // forwards sort clicks to the view model.
            _sortButton.OnClickAsObservable().Subscribe(_ =>
            {
                equipmentEnhanceViewModel.OnClickSortButton();
            }).AddTo(this);

            BindHeaderViews(equipmentEnhanceViewModel, categoryPlateViewModel);
            BindEquipmentFrameEnhanceViews(equipmentEnhanceViewModel);
            BindFooterViews();
            SetupEquipmentCount(equipmentEnhanceViewModel);

            // Rebinds the list whenever the owned equipment set changes; the first UpdateViewItems
            // call also creates and subscribes _slideListFView.
            equipmentEnhanceViewModel.OnEquipmentsChanged().Subscribe(equipments =>
            {
                UpdateViewItems(equipmentEnhanceViewModel);
            }).AddTo(this);

            // When a base is already chosen, the material selection is refreshed before the list
            // is rebound, so the new sort or filter order is applied to the selection.
            equipmentEnhanceViewModel.HavingEquipments.Value.SortFilter.Subscribe(value =>
            {
                if (equipmentEnhanceViewModel.IsSelectedBaseEquipment())
                {
                    equipmentEnhanceViewModel.RefreshSelectedMaterialEquipmentList();
                }
                UpdateViewItems(equipmentEnhanceViewModel);
            }).AddTo(this);

            SetupSortOrderToggle(equipmentEnhanceViewModel);
            ObserverButtons(equipmentEnhanceViewModel);

            HandleGrayOutAllUnSelectedMaterial(equipmentEnhanceViewModel);

            // An execute request from the view model (from the confirmation sub-page opened by
            // Enhance) is turned back into the view model's enhance action.
            equipmentEnhanceViewModel.OnExecuteEnhance().Subscribe(_ =>
            {
                equipmentEnhanceViewModel.OnClickEnhanceButton();
            }).AddTo(this);

            equipmentEnhanceViewModel.OnCompletedEnhanceAsObservable.Subscribe(enhancedEquipment =>
            {
                // GoToResultPage reads the selected materials and _baseEquipmentViewModel, so it
                // must run before the view model is reset here and before the base is cleared in
                // the max-level branch.
                GoToResultPage(_baseEquipmentViewModel.Equipment, equipmentEnhanceViewModel, enhancedEquipment);
                equipmentEnhanceViewModel.Reset();
                CleanEnhanceSelectedMaterialsNode();

                var enhancedBaseEquipment = enhancedEquipment.Equipment;
                // Example: a base at level 9 of 10 after enhancing stays selected for another
                // round, while one that reached 10 sends the page back to base selection.
                if (enhancedBaseEquipment.CurrentLevel < enhancedBaseEquipment.MaxLevel)
                {
                    UpdateViewItems(equipmentEnhanceViewModel);
                    // Points the material-mode list at the enhanced copy of the base by its user
                    // equipment id.
                    _slideListFView.SetBaseEquipment(enhancedEquipment.Equipment.UserEquipID);

                    // Returns from the confirm screen to material selection; the unselect
                    // animation is subscribed only after the cancel animation and thumbnail
                    // cleanup finish.
                    CancelEnhanceObservable()
                        .ContinueWith(PlayBaseUnSelectAnimation())
                        .Subscribe();
                  
                }
                else
                {
                    // The base is maxed, so the page shows the base-selection title and list again
                    // and drops the chosen base.
                    _listTitleText.text = LIST_TEXT_SELECT_BASE;
                    _slideListFPartsNode.SetActive(true);
                    _baseEquipmentViewModel = null;

                    SetSortToggleState(_baseEquipmentViewModel != null ? SortOrder.Descending : SortOrder.Ascending,
                        _baseEquipmentViewModel != null ? EquipmentPageType.EquipmentEnchanceBaseSelect : EquipmentPageType.EquipmentEnhanceMaterialSelect);
                    UpdateViewItems(equipmentEnhanceViewModel);
                    PlayPageInAnimation().Subscribe();
                }

            }).AddTo(this);
			
			// Any add or remove of a material recomputes the predicted level, gauge, experience
			// and gold.
			equipmentEnhanceViewModel.SelectedMaterialEquipList.ObserveCountChanged().Subscribe(listCount => 
			{
				UpdateAcquiredInformation(equipmentEnhanceViewModel);
            }).AddTo(this);


            // The same gold sprite is shared by the main and confirm gold labels.
            CommonIconLoader.LoadGoldIcon().Subscribe(sprite =>
            {
                _needGoldNumberIcon.sprite = sprite;
                _needGoldNumberIconConfirm.sprite = sprite;
            }).AddTo(this);
        }

        /// <summary>
        /// Predicts the base item's state after enhancing with the selected materials; nothing
        /// happens until a base is chosen.
        /// </summary>
        private void UpdateAcquiredInformation(EquipmentEnhanceViewModel equipmentEnhanceViewModel)
        {
            if (!equipmentEnhanceViewModel.IsSelectedBaseEquipment())
            {
                return;
            }

            var acquiredExperience = equipmentEnhanceViewModel.AcquiredExperience;
            var requiredGold = equipmentEnhanceViewModel.RequiredGoldToEnhance.ToString();
            // Example: a cost of 500 with 300 gold shows the red-wrapped figure, while the confirm
            // label always shows the plain 500.
            _needGoldNumberText.text = Program.Scripts.Domains.MyData.ConsumableCurrencyData.Instance.Gold.Value.Value >= equipmentEnhanceViewModel.RequiredGoldToEnhance ? requiredGold : string.Format(NEED_GOLD_FORMAT, requiredGold);
            _needGoldNumberTextConfirm.text = requiredGold;

            var baseEquipment = equipmentEnhanceViewModel.SelectedBaseEquipment;

            // _expTable holds cumulative thresholds, so the base's total experience is its level's
            // threshold plus progress within that level.
            float totalNeedExpLevelEquipment = GetTotalNeedExp(baseEquipment.CurrentLevel);
            float inheritExperienceAmountLevelEquipment =
                 totalNeedExpLevelEquipment + baseEquipment.CurrentLevelExperiencePoint;

            float totalExperience = inheritExperienceAmountLevelEquipment + acquiredExperience;
            // Takes the last table row whose threshold the total reaches. Example with rows 1:0,
            // 2:100, 3:250, 4:450: a level-2 base with 30 experience plus 200 acquired gives 100 +
            // 30 + 200 = 330, so the result is level 3.
            int afterLevel = _expTable.Last(row => totalExperience >= row.Experience).Level;

            _afterLevelNumberText.text = string.Format(LV_FORMAT, afterLevel);
            _acquisitionExpNumberText.text = acquiredExperience.ToString();
            _afterLevelNumberText.gameObject.GetComponent<GradientColor>().enabled = afterLevel > baseEquipment.CurrentLevel;

            // Continuing the example, 330 - 250 = 80 toward level 4, which needs 450 - 250 = 200,
            // so the gauge is 0.4, 120 remains and the text reads "40%".
            var beforeTotalNeedExp = GetTotalNeedExp(afterLevel);
            var currentLevelExp = totalExperience - beforeTotalNeedExp;
            var nextNeedExp = GetNextNeedExp(afterLevel + 1);
            var gaugeValue = currentLevelExp / nextNeedExp;

            var isMaxLevel = afterLevel == baseEquipment.MaxLevel;
            int nextNeedExpRemain = (int) (nextNeedExp - currentLevelExp);

            // At max level there is no next level to fill toward, so the gauge is shown full with
            // nothing remaining.
            if (isMaxLevel)
            {
                gaugeValue = 1f;
                nextNeedExpRemain = 0;
            }

            _expGauge.fillAmount = gaugeValue;
            _needExpNumberText.text = nextNeedExpRemain.ToString();
            _expRateText.text = string.Format(EXP_RATE_TEXT_FORMAT, (int)(gaugeValue * 100));
        }

        /// <summary>
        /// Experience needed to go from level-1 to level, taken as the difference of their
        /// cumulative thresholds (e.g. 450 - 250 = 200 for level 4). It returns 0 when level
        /// exceeds the row count.
        /// </summary>
        private float GetNextNeedExp(int level)
        {
            if (level > _expTable.Count)
            {
                return 0;
            }

            var currentLevelExp = _expTable.First(x => x.Level == level).Experience;
            var prevLevelExp = _expTable.First(x => x.Level == level - 1).Experience;
            return currentLevelExp - prevLevelExp;
        }

        /// <summary>
        /// Cumulative experience at which level is reached; it returns 0 when level exceeds the row
        /// count.
        /// </summary>
        private float GetTotalNeedExp(int level)
        {
            if (level > _expTable.Count)
            {
                return 0;
            }

            return _expTable.First(x => x.Level == level).Experience;
        }

        /// <summary>
        /// The owned count refreshes on every equipment change, and the maximum follows the view
        /// model's frame count as text.
        /// </summary>
        void SetupEquipmentCount(EquipmentEnhanceViewModel equipmentEnhanceViewModel)
        {
            equipmentEnhanceViewModel.OnEquipmentsChanged().Subscribe(equipments =>
            {
                _haveEquipNumberTextCurrent.text = equipments.Count().ToString();

            }).AddTo(this);

			equipmentEnhanceViewModel.MaximumEquipmentFrameCount.SubscribeToText(_haveEquipNumberTextMax).AddTo(this);
        }

        void SetupSortOrderToggle(EquipmentEnhanceViewModel equipmentEnhanceViewModel)
        {
            // The toggle's on state means ascending order, both in this initial sync and in the
            // handler below.
            _sortOrderToggle.isOn = equipmentEnhanceViewModel.HavingEquipments.Value.SortFilter.Value.SortOrder == SortOrder.Ascending;
            // A toggle change pushes a new sort-filter value, which triggers the SortFilter
            // subscription in Bind to rebind the list; the scroll jumps back to the top if the
            // list already exists.
            _sortOrderToggle.OnValueChangedAsObservable().Subscribe(isOn =>
            {
                SortOrder order = (isOn ? SortOrder.Ascending : SortOrder.Descending);
                equipmentEnhanceViewModel.HavingEquipments.Value.SortFilter.OnNext(equipmentEnhanceViewModel.HavingEquipments.Value.SortFilter.Value.WithSortOrder(order, EquipmentPageType.EquipmentEnchanceBaseSelect));
                if (_slideListFView != null)
                {
                    _slideListFView.ChangeScrollMoveTop();
                }
            }).AddTo(this);
		}

		private void BindFooterViews()
		{
			// Creates a new footer instance under its node each time this runs; it is called once,
			// from Bind.
			Instantiate(_footerA, _footerAViewNode.transform, false);
		}

		private void BindEquipmentFrameEnhanceViews(EquipmentEnhanceViewModel viewModel)
		{
			var plusButtonView = _plusButtonEquipPartsNode.Instance.GetComponent<PlusButtonView>();
			plusButtonView.Bind(viewModel.PlusButtonViewModel);
		}

		private void BindHeaderViews(EquipmentEnhanceViewModel equipmentEnhanceViewModel, ICategoryPlateViewModel categoryPlateViewModel)
		{
			// The information button is bound to the sub-tutorial for this page, and the gold
			// header reads the view model's current value once.
			var view = _categoryPlateViewNode.Instance.GetComponent<CategoryPlateView>();
			view.Bind(categoryPlateViewModel);
			var subTutorialInvoker = new SubTutorialInvokerViewModel(SubTutorialPage.EquipmentEnhance);
			view.BindInformationButton(subTutorialInvoker);

			Instantiate(_chatButton, _chatButtonNode.transform, false);
			var haveGoldView = _havePointPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
			haveGoldView.Bind(equipmentEnhanceViewModel.HavePointHeaderAViewModel.Value);
		}

		private void ObserverButtons(EquipmentEnhanceViewModel viewModel)
		{
			// Returns to base selection. The loading overlay starts here and ends only in the
			// completion callback, so it covers the whole cancel animation and rebind.
			OnClickCancelButton().Subscribe(_ =>
            {
                _listTitleText.text = LIST_TEXT_SELECT_BASE;

	            LoadingShortTransition.StartLoading(true);

                PlayBaseCancelAnimation().DoOnCompleted(() =>
                {
                    SetSortToggleState(SortOrder.Descending, EquipmentPageType.EquipmentEnchanceBaseSelect);

                    _slideListFView.Bind(viewModel.HavingEquipments.Value, viewModel.HavingCharacters, EquipmentPageType.EquipmentEnchanceBaseSelect, null, null, _newEquipments);
                    _slideListFView.ChangeScrollMoveTop();

                    // Clears any graying from material mode before the view model and chosen base
                    // are reset.
                    GrayOutAllUnSelectedMaterial(viewModel, false);

                    CleanEnhanceSelectedMaterialsNode();

                    viewModel.Reset();
                    _baseEquipmentViewModel = null;
                    LoadingShortTransition.EndLoading();
                }).Subscribe();

            }).AddTo(this);

			// Clears the chosen materials but keeps the base, reloading its unenhanced figures
			// while the unselect animation plays at the same time.
			OnClickResetButton().Subscribe(_ =>
			{
				_listTitleText.text = LIST_TEXT_SELECT_MATERIAL;

	            viewModel.ResetSelectedEquipment();

                CleanEnhanceSelectedMaterialsNode();
	            // The coroutine is started directly rather than subscribed, and it reloads the
	            // base's table and info for the base kept in _baseEquipmentViewModel.
	            LoadBaseSelectionInformation(_baseEquipmentViewModel).ToObservable().StartAsCoroutine();
                PlayBaseUnSelectAnimation().Subscribe();
			}).AddTo(this);

			OnClickConfirmButton().Subscribe(_ =>
            {
                // The confirm animation and thumbnail loading happen only when the view model
                // reports enough gold; otherwise only the shortage popup opens.
                if(viewModel.IsEnoughMoney())
                {
                    _listTitleText.text = LIST_TEXT_SELECT_MATERIAL;
			        PlayEquipEnhanceConfirmAnimation().DoOnCompleted(() =>
			        {
					        LoadSelectedItem(viewModel);

			        }).Subscribe();
                }
                else
                {
                    SubscribePopupShortageGold(viewModel);
                }

            }).AddTo(this);

            // The returned observable must be subscribed for the confirm-cancel animation and the
            // thumbnail cleanup to run.
            OnClickCancelEnhanceButton().Subscribe(_ =>
            {
                CancelEnhanceObservable().Subscribe();

            }).AddTo(this);

            OnClickEnhanceButton().Subscribe(_ =>
            {
                Enhance(viewModel);
			}).AddTo(this);
		}

	    /// <summary>
	    /// Opens the view model's confirmation sub-page on this GameObject; the actual enhance
	    /// starts through OnExecuteEnhance in Bind.
	    /// </summary>
	    private void Enhance(EquipmentEnhanceViewModel viewModel)
        {
	        viewModel.ShowConfirmationSubPage(gameObject);
        }

        /// <summary>
        /// Builds the result page model from the pre-enhance base, the resource ids of the chosen
        /// materials, the server result and the current _expTable, then hands the bound transition
        /// to the transition controller.
        /// </summary>
        private void GoToResultPage(Equipment baseEquipment, EquipmentEnhanceViewModel equipmentEnhanceViewModel, IEnhancementEquipmentResult equipmentResultModel)
        {
            var transition = PopupController.Instance.GetTransition<EquipmentEnhanceResultTransition>();
			var equipmentEnhanceResultViewModel = new EquipmentEnhanceResultViewModel(baseEquipment,
                equipmentEnhanceViewModel.SelectedMaterialEquipList.Select(x => x.EquipmentResourceID).ToList(),
                equipmentResultModel, equipmentEnhanceViewModel.HavingCharacters, _expTable);
            transition.Bind(equipmentEnhanceResultViewModel);

            TransitionController.Instance.Transition(transition);
		}

        /// <summary>
        /// Shows the base item before any materials are added: the after level equals the current
        /// level, and acquired experience and gold read zero.
        /// </summary>
        private void ShowBaseEquipmentInformation(Equipment baseEquipment)
        {
            _listTitleText.text = LIST_TEXT_SELECT_MATERIAL;
            _acquisitionExpNumberText.text = "0";
            _needGoldNumberText.text = "0";

            _equipNameText.text = baseEquipment.EquipmentName;

            _currentLevelNumberText.text = string.Format(LV_FORMAT, baseEquipment.CurrentLevel);
            _afterLevelNumberText.text = string.Format(LV_FORMAT, baseEquipment.CurrentLevel);
            _afterLevelNumberText.gameObject.GetComponent<GradientColor>().enabled = false;

            _thumbnailLockIcon.gameObject.SetActive(baseEquipment.IsLock);
            _levelMaxIcon.gameObject.SetActive(baseEquipment.CurrentLevel >= baseEquipment.MaxLevel);

            // Example with the table above: a level-2 base with 30 experience needs 250 - 100 =
            // 150 for level 3, giving a gauge of 0.2, "20%" and 120 remaining.
            var nextLevelExp = GetNextNeedExp(baseEquipment.CurrentLevel + 1);
            var currentLevelExp = baseEquipment.CurrentLevelExperiencePoint;
            var gaugeValue = ((float) baseEquipment.CurrentLevelExperiencePoint / nextLevelExp);
            _expGauge.fillAmount = gaugeValue;
            _expRateText.text = string.Format(EXP_RATE_TEXT_FORMAT, (int)(gaugeValue * 100));

            _needExpNumberText.text = (nextLevelExp - currentLevelExp).ToString();
        }

		/// <summary>
		/// Coroutine that loads the base's experience table, then its texts and icons.
		/// </summary>
		private IEnumerator LoadBaseSelectionInformation(EquipmentViewModel equipmentViewModel)
		{
			var baseEquipment = equipmentViewModel.Equipment;
			// Waits for the table, chosen by the item's valuation, before anything else, since
			// ShowBaseEquipmentInformation and later level math read _expTable.
			yield return EquipmentEnhanceComponent.Instance.GetExperienceTable(baseEquipment.Valuation).Do(x => _expTable = x).ToYieldInstruction();

			ShowBaseEquipmentInformation(baseEquipment);

			// The five icon and sprite loads below only define work; each Do writes its sprite
			// when the shared WhenAll subscription delivers it.
			var yieldLoadGradeIcon = CommonGradeImageLoader.LoadGradeIconWithoutBG(baseEquipment.Grade).Do(gradeSprite =>
			{
				_thumbnailGradeIcon.sprite = gradeSprite;
				_thumbnailGradeIcon.gameObject.SetActive(true);
			});

			var yieldEquipmentIcon = CommonIconLoader.LoadEquipmentTypeIconImage(baseEquipment.TypeId).Do(typeSprite =>
			{
				_thumbnailTypeIcon.sprite = typeSprite;
				_thumbnailTypeIcon.gameObject.SetActive(true);
			});

			var yieldEquipmentSprite = PageInnerEquipmentImageLoader.Load(baseEquipment.EquipmentResourceId).Do(sprite =>
			{
				_pageInnerEquipImage_Up.sprite = sprite;
				_pageInnerEquipImage_Up.gameObject.SetActive(true);
			});

			var yieldLevelMaxSprite = CommonIconLoader.LoadMaxIconImage().Do(sprite =>
			{
				_levelMaxIcon.sprite = sprite;
			});

			var yieldLockSprite = CommonIconLoader.LoadLockIcon().Do(sprite =>
			{
				_thumbnailLockIcon.sprite = sprite;
			});

            yield return Observable.WhenAll(
                yieldLoadGradeIcon,
                yieldEquipmentIcon,
                yieldEquipmentSprite,
                yieldLevelMaxSprite,
                yieldLockSprite
            ).Subscribe().AddTo(this);
		}

		/// <summary>
		/// Setting isOn fires the toggle's value-changed event when the value differs, which pushes
		/// a new sort order through SetupSortOrderToggle. Calls with an unchanged page type are
		/// ignored, even if order differs.
		/// </summary>
		public void SetSortToggleState(SortOrder order, EquipmentPageType type)
		{
            if (_equipPageType == type)
            {
                return;
            }

			_equipPageType = type;
			_sortOrderToggle.isOn = (order == SortOrder.Ascending);
		}

		/// <summary>
		/// Order matters: the list switches to material mode, the base info (and with it _expTable)
		/// loads, and only then does the view model receive the base with that table, before the
		/// select animation plays.
		/// </summary>
		IEnumerator SelectBaseEquipment(EquipmentViewModel baseEquipmentViewModel, EquipmentEnhanceViewModel viewModel)
		{
			_baseEquipmentViewModel = baseEquipmentViewModel;
			LoadingShortTransition.StartLoading(true);

			// Material selection starts in ascending order; base selection elsewhere is reset to
			// descending.
			SetSortToggleState(SortOrder.Ascending, EquipmentPageType.EquipmentEnhanceMaterialSelect);

			_slideListFView.Bind(viewModel.HavingEquipments.Value, viewModel.HavingCharacters, EquipmentPageType.EquipmentEnhanceMaterialSelect, baseEquipmentViewModel, null, _newEquipments);
			_slideListFView.ChangeScrollMoveTop();

			yield return LoadBaseSelectionInformation(baseEquipmentViewModel).ToYieldInstruction();

			viewModel.SelectBaseEquipment(baseEquipmentViewModel, _expTable);

			yield return PlayBaseSelectAnimation().ToYieldInstruction();

			LoadingShortTransition.EndLoading();
		}

		/// <summary>
		/// Rebinds the list every call, in base or material mode depending on whether a base is
		/// chosen. The list view is fetched and its events subscribed only on the first call, so
		/// later calls add no duplicate handlers.
		/// </summary>
		void UpdateViewItems(EquipmentEnhanceViewModel viewModel)
		{
			_sortNameText.text = viewModel.HavingEquipments.Value.SortFilter.Value.SortType.ToDisplayName();

            if (_slideListFView == null)
            {
                _slideListFView = _slideListFPartsNode.Instance.GetComponent<SlideListFView>();
				
				_slideListFView.OnSelectMaterialEquipmentEnhance().Subscribe(equipmentViewModel =>
				{
					if(viewModel.IsSelectedBaseEquipment())
					{
                        // At the material limit, only an already selected item can be toggled
                        // (deselected); when under the limit any item can be.
                        if (!viewModel.IsSelectedMaterialMaxNum() || equipmentViewModel.IsSelected.Value == true)
                        {
                            viewModel.ToggleSelection(equipmentViewModel);
                            if (viewModel.IsSelectingMatiarialForEnhance(equipmentViewModel))
                            {
                                PlayBaseMaterialSelectAnimation().Subscribe();
                            }
                            else if (viewModel.IsDeSelectingMatiarialForEnhance(equipmentViewModel))
                            {
                                // Deselecting plays the unselect animation and then reloads the
                                // base figures; the coroutine is created here but runs only after
                                // the animation completes.
                                PlayBaseUnSelectAnimation()
                                    .ContinueWith(LoadBaseSelectionInformation(viewModel.SelectedBaseEquipment).ToObservable())
                                    .Subscribe();
                            }
                        }
					}
					
				}).AddTo(this);

				// Both the select and tap events start base selection only while no base is
				// chosen; the tap path also plays a sound.
				_slideListFView.OnSelectBaseEquipment().Subscribe(baseEquipmentViewModel =>
				{
                    if (!viewModel.IsSelectedBaseEquipment())
                    {
                        SelectBaseEquipment(baseEquipmentViewModel, viewModel).ToObservable().StartAsCoroutine();
                    }
				}).AddTo(this);

                _slideListFView.OnTapBaseEquipment().Subscribe(baseEquipmentViewModel =>
                {
                    if (!viewModel.IsSelectedBaseEquipment())
                    {
                        SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                        SelectBaseEquipment(baseEquipmentViewModel, viewModel).ToObservable().StartAsCoroutine();
                    }
                }).AddTo(this);
            }

			_slideListFView.Bind(
				viewModel.HavingEquipments.Value,
				viewModel.HavingCharacters,
				(viewModel.SelectedBaseEquipment == null) ? EquipmentPageType.EquipmentEnchanceBaseSelect : EquipmentPageType.EquipmentEnhanceMaterialSelect,
				viewModel.SelectedBaseEquipment, 
				null,
                _newEquipments);
		}

		/// <summary>
		/// Grays or ungrays every item in the current mode's filtered list except the chosen
		/// materials, matched by user equipment id. Passing false clears graying, as the cancel
		/// handler does.
		/// </summary>
		void GrayOutAllUnSelectedMaterial(IEquipmentEnhanceViewModel enhanceViewModel, bool isGray = true)
		{
			var havingEquipments = (enhanceViewModel as EquipmentEnhanceViewModel).HavingEquipments.Value;
			var selectedMaterialIDs = enhanceViewModel.SelectedMaterialEquipList.ToList().Select(selectedMaterial => selectedMaterial.UserEquipID);

			var unSelectedMaterails = havingEquipments
				.EnumurateWithSortFilter(enhanceViewModel.SelectedBaseEquipment == null ? EquipmentPageType.EquipmentEnchanceBaseSelect : EquipmentPageType.EquipmentEnhanceMaterialSelect).Where(equip => !selectedMaterialIDs.Contains(equip.UserEquipID));


			foreach (var unSelectedMaterail in unSelectedMaterails)
			{
				unSelectedMaterail.SetGray(isGray);
			}
		}

		/// <summary>
		/// FromCoroutine defers the animation until subscription, so each Play* result does nothing
		/// unless subscribed or chained with ContinueWith.
		/// </summary>
		public IObservable<Unit> PlayAnimation(string name)
		{
			return Observable.FromCoroutine(()=>_animator.PlayAsync(name));
		}

		public IObservable<Unit> PlayBaseMaterialSelectAnimation()
		{
			return PlayAnimation(BASE_MATERIAL_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayEquipEnhanceConfirmAnimation()
		{
			return PlayAnimation(BASE_CONFIRM_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayBaseSelectAnimation()
		{
			return PlayAnimation(BASE_SELECT_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayBaseUnSelectAnimation()
		{
			return PlayAnimation(BASE_UN_SELECT_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayBaseCancelAnimation()
		{
			return PlayAnimation(BASE_CANCEL_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayEquipEnhanceConfirmCancelAnimation()
		{
			return PlayAnimation(BASE_CONFIRM_CANCEL_ANIMATION_NAME);
		}

		public IObservable<Unit> PlayPageInAnimation()
		{
			return PlayAnimation(PAGE_IN_ANIMATION_NAME);
		}


        /// <summary>
        /// Sets the initial list title and plays the loaded background music; a null clip is
        /// ignored.
        /// </summary>
        public void Start()
        {
            _listTitleText.text = LIST_TEXT_SELECT_BASE;

            BgmSoundLoader.LoadMyPage().Subscribe(audioClip =>
            {
                if (audioClip == null)
                {
                    return;
                }

                Debug.Log(audioClip);
                SoundPlayer.Instance.PlayBgm(audioClip);
            }).AddTo(this);
        }
    }
}
