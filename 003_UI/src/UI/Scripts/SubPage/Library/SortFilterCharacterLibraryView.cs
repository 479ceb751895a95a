/*
 * Runs a sort-and-filter popup for the character library. Once a view model is bound, its current
 * sort and filter state is copied onto the toggles. From then on, a selected sort type and four
 * ToggleMap objects (acquired state, grade, mana attribute, unit type) track what the user picks.
 * The change button closes the popup and passes all five selections to the view model. The reset
 * button puts them back to their defaults, and the close button closes the popup without passing
 * anything. Start needs a view model already bound, because its coroutines use the maps that
 * Initialize creates.
 */
namespace UI.Scripts.SubPage.Library
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using UI.Scripts.Parts;
    using UI.Scripts.UIEnum;
    using UI.Scripts.UIEnum.SortFilterType.Character;
    using UI.Scripts.Route;
    using UI.Scripts.Interfaces.Library;
    using AssetBundles;

    public class SortFilterCharacterLibraryView : Popup
    {
        /// <summary>
        /// Asset bundle path for the mana icon sprites loaded by LoadManaSprite.
        /// </summary>
        private const string ICOM_COMMON_ASSET_BUNDLE = "icon/icon_common";
        /// <summary>
        /// Formats the attribute's integer value as four zero-padded digits, so a value of 3 gives
        /// "ManaIcon_Umai0003".
        /// </summary>
        private const string MANA_ICON_RESOURCE_NAME_FORMAT = "ManaIcon_Umai{0:D4}";
        /// <summary>
        /// State names passed to the Animator's PlayAsync by Open and Close.
        /// </summary>
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        [Tooltip("デフォルトトグル")]
        private Toggle _defaultToggle = null;

        [SerializeField]
        [Tooltip("キャラ名とづる")]
        private Toggle _charaNameToggle = null;

        [SerializeField]
        [Tooltip("HPトグル")]
        private Toggle _hpToggle = null;

        [SerializeField]
        [Tooltip("攻撃力トグル")]
        private Toggle _attackToggle = null;

        [SerializeField]
        [Tooltip("防御力トグル")]
        private Toggle _defenseToggle = null;

        [SerializeField]
        [Tooltip("素早さトグル")]
        private Toggle _agilityToggle = null;

        [SerializeField]
        [Tooltip("獲得済トグル")]
        private Toggle _acquiredToggle = null;

        [SerializeField]
        [Tooltip("未獲得トグル")]
        private Toggle _unacquiredToggle = null;

        [SerializeField]
        [Tooltip("グレード1トグル")]
        private Toggle _grade1Toggle = null;

        [SerializeField]
        [Tooltip("グレード2トグル")]
        private Toggle _grade2Toggle = null;

        [SerializeField]
        [Tooltip("グレード3トグル")]
        private Toggle _grade3Toggle = null;

        [SerializeField]
        [Tooltip("グレード4トグル")]
        private Toggle _grade4Toggle = null;

        [SerializeField]
        [Tooltip("グレード5トグル")]
        private Toggle _grade5Toggle = null;

        [SerializeField]
        [Tooltip("赤トグル")]
        private Toggle _manaRedToggle = null;

        [SerializeField]
        [Tooltip("青トグル")]
        private Toggle _manaBlueToggle = null;

        [SerializeField]
        [Tooltip("緑トグル")]
        private Toggle _manaGreenToggle = null;

        [SerializeField]
        [Tooltip("黒トグル")]
        private Toggle _manaBlackToggle = null;

        [SerializeField]
        [Tooltip("白トグル")]
        private Toggle _manaWhiteToggle = null;

        [SerializeField]
        [Tooltip("無トグル")]
        private Toggle _manaNormalToggle = null;

        [SerializeField]
        [Tooltip("赤イメージ")]
        private Image _manaRedImage = null;

        [SerializeField]
        [Tooltip("青イメージ")]
        private Image _manaBlueImage = null;

        [SerializeField]
        [Tooltip("緑イメージ")]
        private Image _manaGreenImage = null;

        [SerializeField]
        [Tooltip("黒イメージ")]
        private Image _manaBlackImage = null;

        [SerializeField]
        [Tooltip("白イメージ")]
        private Image _manaWhiteImage = null;

        [SerializeField]
        [Tooltip("無イメージ")]
        private Image _manaNormalImage = null;

        [SerializeField]
        [Tooltip("アタッカートグル")]
        private Toggle _attackerToggle = null;

        [SerializeField]
        [Tooltip("ディフェンダートグル")]
        private Toggle _defenderToggle = null;

        [SerializeField]
        [Tooltip("ヒーラートグル")]
        private Toggle _healerToggle = null;

        [SerializeField]
        [Tooltip("トリッキートグル")]
        private Toggle _trickyToggle = null;

        [SerializeField]
        [Tooltip("バランストグル")]
        private Toggle _balanceToggle = null;

        [SerializeField]
        [Tooltip("変更ボタン")]
        private Button _changeButton = null;

        [SerializeField]
        [Tooltip("選択状態リセットボタン")]
        private Button _resetButton = null;

        [SerializeField]
        [Tooltip("閉じるボタン")]
        private Button _closeButton = null;

        [SerializeField]
        [Tooltip("SubpagePopupのアニメーション")]
        private Animator _popupAnimation = null;

        /// <summary>
        /// Holds the bound view model. Start subscribes to it, and ReactiveProperty hands its
        /// current value to a new subscriber, so a Bind made before Start still runs Initialize.
        /// </summary>
        private readonly ReactiveProperty<ISortFilterCharacterLibraryViewModel> _viewModel =
            new ReactiveProperty<ISortFilterCharacterLibraryViewModel>();

        /// <summary>
        /// Changes only when a sort toggle switches on. The change button reads it from here, so
        /// the last toggle switched on wins.
        /// </summary>
        private CharacterSortType _selectedSortType;
        /// <summary>
        /// Each map pairs one enum key with one toggle and exposes a Selection that the change
        /// button sends to the view model. All four stay null until Initialize runs.
        /// </summary>
        private ToggleMap<AcquiredType> _acquiredMap = null;
        private ToggleMap<SortFilterGradeType> _gradeMap = null;
        private ToggleMap<CharacterAttributeType> _manaMap = null;
        private ToggleMap<CharacterAbillityFilterType> _unitTypeMap = null;

        /// <summary>
        /// Setting the property starts Initialize only through the subscription made in Start.
        /// ReactiveProperty skips a value equal to the one it already holds, so binding the same
        /// view model twice does nothing.
        /// </summary>
        public void Bind(ISortFilterCharacterLibraryViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// Builds the sort state and all four maps, then wires the three buttons. The view model
        /// captured here is the one whose callbacks the buttons call.
        /// </summary>
        private void Initialize(ISortFilterCharacterLibraryViewModel viewModel)
        {
            InitializeSortToggle(viewModel);
            InitializeAcquiredToggleMap(viewModel);
            InitializeGradeToggleMap(viewModel);
            InitializeManaToggleMap(viewModel);
            InitializeUnitTypeToggleMap(viewModel);

            _changeButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The close animation is started before the view model is notified, so the
                    // popup is already closing when the view model acts on the new selections.
                    PopupController.Instance.CloseStartAsCoroutine();
                    // Reads the selection held at the moment of the click, so toggle changes made
                    // after a reset are included.
                    viewModel.OnClickChangeButton(
                        _selectedSortType,
                        _acquiredMap.Selection,
                        _gradeMap.Selection,
                        _manaMap.Selection,
                        _unitTypeMap.Selection
                    );
                })
                .AddTo(this);

            _resetButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // Does not close the popup or notify the view model. It only changes the
                    // toggles on screen and the stored selection.
                    ResetToggleSelection();
                })
                .AddTo(this);

            _closeButton
                .OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    viewModel.OnClickCloseButton();
                })
                .AddTo(this);
        }

        private void ResetToggleSelection()
        {
            // Turning this toggle on fires its subscription from InitializeSortToggle, which puts
            // _selectedSortType back to Default.
            _defaultToggle.isOn = true;
            // Each map resets through its own coroutine run on this component, so the toggles may
            // settle after this method returns.
            StartCoroutine(_acquiredMap.ResetToggles());
            StartCoroutine(_gradeMap.ResetToggles());
            StartCoroutine(_manaMap.ResetToggles());
            StartCoroutine(_unitTypeMap.ResetToggles());
        }

        /// <summary>
        /// Turns on the toggle that matches the stored sort type, then subscribes each toggle so
        /// that switching it on records its sort type.
        /// </summary>
        private void InitializeSortToggle(ISortFilterCharacterLibraryViewModel viewModel)
        {
            // A sort type with no case here turns no toggle on. _selectedSortType then keeps its
            // default value until the user picks one.
            switch (viewModel.CurrentSortFilter.SortType)
            {
                case CharacterSortType.Default:
                    _defaultToggle.isOn = true;
                    break;
                case CharacterSortType.Name:
                    _charaNameToggle.isOn = true;
                    break;
                case CharacterSortType.Hp:
                    _hpToggle.isOn = true;
                    break;
                case CharacterSortType.Attack:
                    _attackToggle.isOn = true;
                    break;
                case CharacterSortType.Defense:
                    _defenseToggle.isOn = true;
                    break;
                case CharacterSortType.Agility:
                    _agilityToggle.isOn = true;
                    break;
            }

            // UniRx's OnValueChangedAsObservable emits the toggle's current value when it is
            // subscribed. The toggle turned on by the switch above therefore sets
            // _selectedSortType right away. The Where filter drops events where a toggle switches
            // off.
            _defaultToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Default;
                })
                .AddTo(this);
            _charaNameToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Name;
                })
                .AddTo(this);
            _hpToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Hp;
                })
                .AddTo(this);
            _attackToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Attack;
                })
                .AddTo(this);
            _defenseToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Defense;
                })
                .AddTo(this);
            _agilityToggle.OnValueChangedAsObservable()
                .Where(isOn => isOn)
                .Subscribe(_ =>
                {
                    _selectedSortType = CharacterSortType.Agility;
                })
                .AddTo(this);
        }

        /// <summary>
        /// Builds the acquired map from the last applied selection, or with every entry false the
        /// first time.
        /// </summary>
        private void InitializeAcquiredToggleMap(ISortFilterCharacterLibraryViewModel viewModel)
        {
            // When IsAlreadyApplied is true, the view model's dictionary is passed in as it is, so
            // any key missing from it is missing from the map's starting state too.
            var pairs = viewModel.CurrentSortFilter.IsAlreadyApplied
                ? viewModel.CurrentSortFilter.AcquiredTypeSelection
                : new Dictionary<AcquiredType, bool>()
                {
                    { AcquiredType.Acquired, false },
                    { AcquiredType.Unacquired, false }
                };

            // The map is built from the starting states first, and each toggle is added after
            // that.
            _acquiredMap = new ToggleMap<AcquiredType>(pairs);
            _acquiredMap.Add(AcquiredType.Acquired, _acquiredToggle);
            _acquiredMap.Add(AcquiredType.Unacquired, _unacquiredToggle);
            // Called after all toggles are added, passing this component. The grade, mana and
            // unit-type maps below follow the same steps.
            _acquiredMap.SetObservation(this);
        }

        private void InitializeGradeToggleMap(ISortFilterCharacterLibraryViewModel viewModel)
        {
            // Starts with all five grades off unless a filter has already been applied.
            var pairs = viewModel.CurrentSortFilter.IsAlreadyApplied
                ? viewModel.CurrentSortFilter.FilterGradeSelection
                : new Dictionary<SortFilterGradeType, bool>()
                {
                    { SortFilterGradeType.Grade1, false },
                    { SortFilterGradeType.Grade2, false },
                    { SortFilterGradeType.Grade3, false },
                    { SortFilterGradeType.Grade4, false },
                    { SortFilterGradeType.Grade5, false },
                };

            _gradeMap = new ToggleMap<SortFilterGradeType>(pairs);
            _gradeMap.Add(SortFilterGradeType.Grade1, _grade1Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade2, _grade2Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade3, _grade3Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade4, _grade4Toggle);
            _gradeMap.Add(SortFilterGradeType.Grade5, _grade5Toggle);
            _gradeMap.SetObservation(this);
        }

        private void InitializeManaToggleMap(ISortFilterCharacterLibraryViewModel viewModel)
        {
            // Starts with all six mana attributes off unless a filter has already been applied.
            var pairs = viewModel.CurrentSortFilter.IsAlreadyApplied
                ? viewModel.CurrentSortFilter.ManaTypeSelection
                : new Dictionary<CharacterAttributeType, bool>()
                {
                    { CharacterAttributeType.Red, false },
                    { CharacterAttributeType.Blue, false },
                    { CharacterAttributeType.Green, false },
                    { CharacterAttributeType.Black, false },
                    { CharacterAttributeType.White, false },
                    { CharacterAttributeType.Normal, false },
                };

            _manaMap = new ToggleMap<CharacterAttributeType>(pairs);
            _manaMap.Add(CharacterAttributeType.Red, _manaRedToggle);
            _manaMap.Add(CharacterAttributeType.Blue, _manaBlueToggle);
            _manaMap.Add(CharacterAttributeType.Green, _manaGreenToggle);
            _manaMap.Add(CharacterAttributeType.Black, _manaBlackToggle);
            _manaMap.Add(CharacterAttributeType.White, _manaWhiteToggle);
            _manaMap.Add(CharacterAttributeType.Normal, _manaNormalToggle);
            _manaMap.SetObservation(this);

            // Each icon loads on its own. Its Image is shown only when that sprite arrives, so an
            // icon that never loads stays inactive. AddTo ties each load to this component's
            // lifetime.
            LoadManaSprite(CharacterAttributeType.Red)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaRedImage, sprite);
                })
                .AddTo(this);

            LoadManaSprite(CharacterAttributeType.Blue)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaBlueImage, sprite);
                })
                .AddTo(this);

            LoadManaSprite(CharacterAttributeType.Green)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaGreenImage, sprite);
                })
                .AddTo(this);

            LoadManaSprite(CharacterAttributeType.Black)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaBlackImage, sprite);
                })
                .AddTo(this);

            LoadManaSprite(CharacterAttributeType.White)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaWhiteImage, sprite);
                })
                .AddTo(this);

            LoadManaSprite(CharacterAttributeType.Normal)
                .Subscribe(sprite =>
                {
                    ActivateImage(_manaNormalImage, sprite);
                })
                .AddTo(this);
        }

        private void InitializeUnitTypeToggleMap(ISortFilterCharacterLibraryViewModel viewModel)
        {
            // Starts with all five unit types off unless a filter has already been applied.
            var pairs = viewModel.CurrentSortFilter.IsAlreadyApplied
                ? viewModel.CurrentSortFilter.UnitTypeSelection
                : new Dictionary<CharacterAbillityFilterType, bool>()
                {
                    { CharacterAbillityFilterType.Attack, false },
                    { CharacterAbillityFilterType.Defense, false },
                    { CharacterAbillityFilterType.Heal, false },
                    { CharacterAbillityFilterType.Tricky, false },
                    { CharacterAbillityFilterType.Balance, false },
                };

            _unitTypeMap = new ToggleMap<CharacterAbillityFilterType>(pairs);
            _unitTypeMap.Add(CharacterAbillityFilterType.Attack, _attackerToggle);
            _unitTypeMap.Add(CharacterAbillityFilterType.Defense, _defenderToggle);
            _unitTypeMap.Add(CharacterAbillityFilterType.Heal, _healerToggle);
            _unitTypeMap.Add(CharacterAbillityFilterType.Tricky, _trickyToggle);
            _unitTypeMap.Add(CharacterAbillityFilterType.Balance, _balanceToggle);
            _unitTypeMap.SetObservation(this);
        }

        /// <summary>
        /// Returns an observable that yields the attribute's icon from the common icon bundle.
        /// </summary>
        private IObservable<Sprite> LoadManaSprite(CharacterAttributeType mana)
        {
            // None has no icon, so an empty sequence is returned and the caller's callback never
            // runs.
            if (mana == CharacterAttributeType.None)
            {
                return Observable.Empty<Sprite>();
            }

            // The resource name comes from the enum's numeric value, so reordering or renumbering
            // CharacterAttributeType changes which sprite is loaded.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ICOM_COMMON_ASSET_BUNDLE,
                string.Format(MANA_ICON_RESOURCE_NAME_FORMAT, (int)mana)
            );
        }

        /// <summary>
        /// The sprite is assigned before the GameObject is activated, so the Image never appears
        /// with its old sprite.
        /// </summary>
        private void ActivateImage(Image target, Sprite sprite)
        {
            target.sprite = sprite;
            target.gameObject.SetActive(true);
        }

        public override IEnumerator Open()
        {
            // Waits one frame end before the open animation plays.
            yield return new WaitForEndOfFrame();
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            // Deactivates the popup only after the close animation has finished.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Subscribing here means Initialize runs either at once, if Bind was already called, or on
        /// the first non-null Bind.
        /// </summary>
        private void Start()
        {
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);

            // These lines use the maps right after the subscription, so they depend on Initialize
            // having already run in that call, which means Bind must come before Start.
            StartCoroutine(_acquiredMap.InitializeToggleState());
            StartCoroutine(_gradeMap.InitializeToggleState());
            StartCoroutine(_manaMap.InitializeToggleState());
            StartCoroutine(_unitTypeMap.InitializeToggleState());
        }
    }
}
