/*
 * Shows a popup where the player picks one sort order and sets acquired, grade and main-effect
 * filters for the equipment library, then passes the choice back to a view model. Bind stores the
 * view model in a reactive property. Start subscribes to that property, so Initialize runs once a
 * non-null model is present: it seeds each toggle group from the model's current sort filter and
 * wires the three buttons. Start's coroutines need the three toggle maps that Initialize creates,
 * so Bind must be called before Start. The chosen sort order is kept in a field that the toggle
 * events update, and each filter group's selection is kept in its own ToggleMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Equipment;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Library
{
    public class SortFilterEquipmentLibraryView : Parts.Popup
    {
        /// <summary>
        /// Holds the bound view model. A ReactiveProperty replays its current value to new
        /// subscribers, so a model set by Bind before Start is still seen by Start's subscription.
        /// </summary>
        private readonly ReactiveProperty<ISortFilterEquipmentLibraryViewModel>
            _viewModel = new ReactiveProperty<ISortFilterEquipmentLibraryViewModel>();

        /// <summary>
        /// Animator state names that Open and Close play through PlayAsync.
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        [Tooltip("SubpagePopupのアニメーション")]
        private Animator
            _popupAnimation;

        [SerializeField]
        [Tooltip("デフォルトトグル")]
        private Toggle
            _defaultToggle;

        [SerializeField]
        [Tooltip("装備名トグル")]
        private Toggle
            _equipmentNameToggle;

        [SerializeField]
        [Tooltip("メイン効果トグル")]
        private Toggle
            _mainEffectToggle;

        [SerializeField]
        [Tooltip("獲得済トグル")]
        private Toggle
            _acquiredToggle;

        [SerializeField]
        [Tooltip("未獲得トグル")]
        private Toggle
            _unacquiredToggle;

        [SerializeField]
        [Tooltip("グレード1トグル")]
        private Toggle
            _grade1Toggle;

        [SerializeField]
        [Tooltip("グレード2トグル")]
        private Toggle
            _grade2Toggle;

        [SerializeField]
        [Tooltip("グレード3トグル")]
        private Toggle
            _grade3Toggle;

        [SerializeField]
        [Tooltip("グレード4トグル")]
        private Toggle
            _grade4Toggle;

        [SerializeField]
        [Tooltip("グレード5トグル")]
        private Toggle
            _grade5Toggle;

        [SerializeField]
        [Tooltip("HPトグル")]
        private Toggle
            _hpToggle;

        [SerializeField]
        [Tooltip("攻撃力トグル")]
        private Toggle
            _attackToggle;

        [SerializeField]
        [Tooltip("防御力トグル")]
        private Toggle
            _defenseToggle;

        [SerializeField]
        [Tooltip("素早さトグル")]
        private Toggle
            _agilityToggle;

        [SerializeField]
        [Tooltip("変更ボタン")]
        private Button
            _changeButton;

        [SerializeField]
        [Tooltip("選択状態リセットボタン")]
        private Button
            _resetButton;

        [SerializeField]
        [Tooltip("閉じるボタン")]
        private Button
            _closeButton;

        /// <summary>
        /// Sort order sent when Change is pressed; only the sort toggle subscriptions write it, and
        /// only when one of their toggles turns on.
        /// </summary>
        private EquipmentSortType _selectedSortType;

        /// <summary>
        /// Acquired-state filter. InitializeAcquiredToggleMap builds it, and its Selection is read
        /// when Change is pressed.
        /// </summary>
        private ToggleMap<AcquiredType> _acquiredMap;

        private ToggleMap<SortFilterGradeType> _gradeMap;

        private ToggleMap<Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType>
            _mainEffectMap;

        /// <summary>
        /// Only stores the model; the actual setup happens when Start's subscription sees the
        /// non-null value.
        /// </summary>
        public void Bind(ISortFilterEquipmentLibraryViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Seeds every toggle group from the model and then wires the buttons. AddTo ties each
        /// subscription to this component, so the subscriptions end when the component is
        /// destroyed.
        /// </summary>
        private void Initialize(ISortFilterEquipmentLibraryViewModel viewModel)
        {
            InitializeSortToggle(viewModel);
            InitializeAcquiredToggleMap(viewModel);
            InitializeGradeToggleMap(viewModel);
            InitializeMainEffectToggleMap(viewModel);

            _changeButton.OnClickAsObservable().
                Subscribe(_ =>
                {
                    // Change starts closing the popup, then reports the sort type and the current
                    // selections of the three maps to the view model.
                    PopupController.Instance.CloseStartAsCoroutine();
                    viewModel.OnClickChangeButton(_selectedSortType,
                        _acquiredMap.Selection,
                        _gradeMap.Selection,
                        _mainEffectMap.Selection);
                }).
                AddTo(this);

            _resetButton.OnClickAsObservable().
                Subscribe(_ =>
                {
                    ResetToggleSelection();
                }).
                AddTo(this);

            _closeButton.OnClickAsObservable().
                Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    viewModel.OnClickCloseButton();
                }).
                AddTo(this);
        }

        /// <summary>
        /// Returns the popup to its unfiltered state. Switching the default toggle on also sets
        /// _selectedSortType back to Default through its subscription, and each map's reset runs as
        /// a coroutine on this component.
        /// </summary>
        private void ResetToggleSelection()
        {
            _defaultToggle.isOn = true;
            StartCoroutine(_acquiredMap.ResetToggles());
            StartCoroutine(_gradeMap.ResetToggles());
            StartCoroutine(_mainEffectMap.ResetToggles());
        }

        private void InitializeSortToggle(ISortFilterEquipmentLibraryViewModel viewMode)
        {
            // Reflects the model's current sort type; a value outside these three cases leaves
            // every sort toggle as it was.
            switch (viewMode.CurrentSortFilter.SortType)
            {
                case EquipmentSortType.Default:
                    _defaultToggle.isOn = true;
                    break;
                case EquipmentSortType.Name:
                    _equipmentNameToggle.isOn = true;
                    break;
                case EquipmentSortType.MainEffect:
                    _mainEffectToggle.isOn = true;
                    break;
            }

            // Each subscription fires only when its toggle turns on, so turning a toggle off never
            // changes _selectedSortType.
            _defaultToggle.OnValueChangedAsObservable().
                Where(isOn => isOn).
                Subscribe(_ => { _selectedSortType = EquipmentSortType.Default; }).
                AddTo(this);
            _equipmentNameToggle.OnValueChangedAsObservable().
                Where(isOn => isOn).
                Subscribe(_ => { _selectedSortType = EquipmentSortType.Name; }).
                AddTo(this);
            _mainEffectToggle.OnValueChangedAsObservable().
                Where(isOn => isOn).
                Subscribe(_ => { _selectedSortType = EquipmentSortType.MainEffect; }).
                AddTo(this);
        }

        private void InitializeAcquiredToggleMap(ISortFilterEquipmentLibraryViewModel viewModel)
        {
            // If a filter was applied before, its saved selection is reused; otherwise both keys
            // start at default, which is false for bool, so nothing is preselected.
            var acquiredTypeSelection =
                (viewModel.CurrentSortFilter.IsAlreadyApplied) ? viewModel.CurrentSortFilter.AcquiredTypeSelection :
                new Dictionary<AcquiredType, bool>
                {
                    {AcquiredType.Acquired, default},
                    {AcquiredType.Unacquired, default}
                };

            // SetObservation is called with this component only after every acquired key has been
            // paired with its serialized toggle.
            _acquiredMap = new ToggleMap<AcquiredType>(acquiredTypeSelection);
            _acquiredMap.Add(AcquiredType.Acquired, _acquiredToggle);
            _acquiredMap.Add(AcquiredType.Unacquired, _unacquiredToggle);

            _acquiredMap.SetObservation(this);
        }

        private void InitializeGradeToggleMap(ISortFilterEquipmentLibraryViewModel viewModel)
        {
            // Follows the same rule as the acquired filter: reuse the applied selection, or start
            // all five grades at false.
            var gradeTypeSelection =
                (viewModel.CurrentSortFilter.IsAlreadyApplied) ? viewModel.CurrentSortFilter.FilterGradeSelection :
                new Dictionary<SortFilterGradeType, bool>
                {
                    {SortFilterGradeType.Grade1, default},
                    {SortFilterGradeType.Grade2, default},
                    {SortFilterGradeType.Grade3, default},
                    {SortFilterGradeType.Grade4, default},
                    {SortFilterGradeType.Grade5, default}
                };

            _gradeMap = new ToggleMap<SortFilterGradeType>(gradeTypeSelection);
            _gradeMap.Add(SortFilterGradeType.Grade1, _grade1Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade2, _grade2Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade3, _grade3Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade4, _grade4Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade5, _grade5Toggle);

            _gradeMap.SetObservation(this);
        }

        private void InitializeMainEffectToggleMap(ISortFilterEquipmentLibraryViewModel viewModel)
        {
            // Reuses the applied main-effect selection; otherwise Hp, Attack, Defense and Agility
            // all start at false.
            var mainEffectSelection =
                (viewModel.CurrentSortFilter.IsAlreadyApplied) ?
                    viewModel.CurrentSortFilter.MainEffectFilterSelection :
                    new Dictionary<Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType, bool>
                    {
                        {Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Hp, default},
                        {Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Attack, default},
                        {Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Defense, default},
                        {Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Agility, default}
                    };

            _mainEffectMap =
                new
                    ToggleMap<Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType>(mainEffectSelection);

            _mainEffectMap.Add(Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Hp,
                _hpToggle);
            _mainEffectMap.Add(Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Attack,
                _attackToggle);
            _mainEffectMap.Add(Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Defense,
                _defenseToggle);
            _mainEffectMap.Add(Program.Scripts.Domains.Equipment.SortFilterTypes.EquipMainEffectFilterType.Agility,
                _agilityToggle);

            _mainEffectMap.SetObservation(this);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Waits for the close animation before deactivating the GameObject, so the popup stays
        /// visible while the animation plays.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// If Bind has already supplied a model, subscribing runs Initialize at once, and that
        /// creates the three maps the coroutines below use. The initial toggle state of each map is
        /// then applied as a coroutine.
        /// </summary>
        private void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);

            StartCoroutine(_acquiredMap.InitializeToggleState());
            StartCoroutine(_gradeMap.InitializeToggleState());
            StartCoroutine(_mainEffectMap.InitializeToggleState());
        }
    }
}
