/*
 * View model for one character thumbnail in the unit list and its selection screens (material,
 * sale, gacha result and other pages set through SetPageType). It wraps a domain character
 * together with the party list and equipment given at construction, and works out at construction
 * whether the character sits in any party. It keeps reactive state for selection, gray-out and the
 * selected material count, which the page drives through UpdateIsSelected,
 * UpdateSelectedMaterialNumber and SetGrayOutedFlag. Depending on the page type, a tap goes out
 * through OnClickThumbnailViewModelAsObservable for the page to handle, opens character detail, or
 * is ignored. Sounds reflect the selection state after the page has reacted.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Party;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;
using static UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortEnums;

namespace UI.Scripts.PageViewModels.UnitPage
{
    public class CharacterListNodeViewModel : ICommonCharacterThumbnailViewModel
    {
        /// <summary>
        /// equipments defaults to null and is passed unchanged to CharacterParametersViewModel;
        /// partys may be null, which leaves the character marked as not in a party.
        /// </summary>
        public CharacterListNodeViewModel(Program.Scripts.Domains.Character.Character character,
            List<Program.Scripts.Domains.Party.Party> partys,
            bool isTouchable,
            bool doesDisplayBreakLimt = false,
            bool isGradeDisplay = true,
            Equipments equipments = null)
        {
            _character = character;
            IsTouchable = isTouchable;
            _doesDisplayBreakLimt = doesDisplayBreakLimt;
            CharacterParameters = new CharacterParametersViewModel(_character, equipments);
            IsGradeDisplay = isGradeDisplay;
            Equipments = equipments;
            Partys = partys;
            // Must run after _character is assigned, since the party scan compares against its
            // UniqueID.
            SetInOrganization(partys);
        }

        #region Character情報
        private readonly Program.Scripts.Domains.Character.Character _character;

        public Program.Scripts.Domains.Character.Character Character => _character;

        private readonly ReactiveProperty<bool> _isGrayOuted = new ReactiveProperty<bool>(false);
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => _isGrayOuted;

        public int UniqueID => _character.UniqueID.Value;

        public string ResourceID => _character.ResourceID.Value;

        public int CharacterLevel => _character.Strength.Level;

        public ICharacterParametersViewModel CharacterParameters { get; private set; }

        public int CharacterMaxLevel => _character.Strength.MaxLevel;

        public bool IsGradeDisplay { get; private set; }

        public int Grade => _character.Spec.Grade.Value;

        public int Rarity => _character.Group.Rarity.Value;

        public CharacterType CharacterType => _character.Spec.CharacterType;

        public MaterialType MaterialType => _character.Group.MaterialType;

        public bool IsFriend => false;

        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;

        /// <summary>
        /// Because _inOrganization is a live property, setting IsInParty later also updates this
        /// stream, so a New character placed in a party stops showing New.
        /// </summary>
        public IObservable<bool> IsNew =>
            Observable.CombineLatest(new BoolReactiveProperty(_character.IsNew), InOrganization, (b1, b2) => b1 && !b2);

        /// <summary>
        /// True when the current level has reached or passed the strength's max level, e.g. level
        /// 80 with max 80.
        /// </summary>
        public bool IsMaxLevel => CharacterLevel >= CharacterMaxLevel;
        public bool IsBaseChoiceCharacter { get; set; }

        public bool IsMaterialChoiceCharacter { get; private set; }

        public Strength Strength => _character.Strength;

        public int BreakLimit => _character.Strength.Burst;

        public bool IsLimitBreakable => _character.IsLimitBreakable;

        public string Name => _character.Name;

        private readonly ReactiveProperty<int> _tapNumber = new ReactiveProperty<int>(0);
        public IReadOnlyReactiveProperty<int> TapNumber => _tapNumber;

        public bool IsLoseAttention => _character.Spec.Grade.IsAttentionGrade();

        public bool IsMaterialUnit => _character.IsMaterialType;

        public CharacterAttributeType Attribute => _character.Spec.Attribute;

        public CharacterAffiliationWorldCategory World => _character.Spec.Affiliation.CharacterAffiliationWorldCategory;

        public Equipments Equipments { get; private set; }

        public List<Program.Scripts.Domains.Party.Party> Partys { get; private set; }

        #region 育成状態

        private readonly BoolReactiveProperty _inOrganization = new BoolReactiveProperty(false);

        /// <summary>
        /// Writes go straight to the property that InOrganization and IsNew observe, so callers can
        /// override the result of the constructor's party scan.
        /// </summary>
        public bool IsInParty
        {
            get => _inOrganization.Value;
            set => _inOrganization.Value = value;
        }

        public int OneOverlimitIncreaseMaxlevel => _character.Strength.OneOverlimitIncreaseMaxlevel;

        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool IsTouchable { get; private set; }
        #endregion

        /// <summary>
        /// SortOrder is null until this is called.
        /// </summary>
        public void SetSortTypeObservable(IObservable<CharacterSortType> sortOrder)
        {
            SortOrder = sortOrder;
        }

        /// <summary>
        /// 素材キャラの場合は、素材画面のコンファームに似たポップアップを開きます
        /// 素材キャラ以外の場合は、ユニット詳細に遷移
        /// </summary>
        private void TransitionCharacterDetail()
        {
            // Material characters never open the detail page; they get the material popup, and any
            // button choice on it only closes it.
            if (_character.IsMaterialType)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
                SubscribePopUpSelectButton(POPUP_IS_MATERIAL_DETAIL)
                    .Subscribe(type =>
                    {
                        Route.PopupController.Instance.CloseStartAsCoroutine();
                    });
                return;
            }

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            // The detail transition is bound to the character's id and its live lock property
            // before the transition starts.
            transition.Bind(_character.UniqueID, _character.UserSettings.IsLock);

            TransitionController.Instance.Transition(transition);
        }

        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            var controller = Route.PopupController.Instance;
            // コモンポップアップの作成結果を取得
            var popupView = controller.OpenCommonPopup(popupID);

            // The same popup id fetches the transition config, which receives a body with the
            // colored name and the flavor text, plus the thumbnail binding.
            var transition = controller.GetCommonPopupTransition(popupID);
            var data = new MaterialCharaPopupCommonThumbnailViewModel(_character);
            transition.Config.BodyText = string.Format(TEXT_FORMAT_MATERIAL_DETAIL, _character.Name, _character.Spec.Group.Flavor.Text.Value);
            transition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<CommonUnitThumbnail>().Bind(data);
            };

            // OpenCommonPopup's result is run as a coroutine and the IObservable<SelectType> it
            // yields is flattened, so the caller receives the button choice; UniRx starts the
            // coroutine only on subscription, after the config above has been set.
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => popupView).SelectMany(x => x);
        }

        #endregion

        #region 選択状態
        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>();

        public bool IsSelecting => _isSelected.Value;

        public IObservable<bool> IsSelected => _isSelected;

        public void UpdateIsSelected(bool selected)
        {
            _isSelected.Value = selected;
        }
        #endregion

        #region イベント処理
        private readonly Subject<Unit> _pressSubject = new Subject<Unit>();

        /// <summary>
        /// Each accepted tap emits this instance, letting the page tell which node was pressed
        /// without keeping its own mapping.
        /// </summary>
        public IObservable<CharacterListNodeViewModel> OnClickThumbnailViewModelAsObservable()
        {
            return _pressSubject.Select(_ => this);
        }
        #endregion

        #region タップ

        /// <summary>
        /// タップ処理
        /// </summary>
        public void OnClickEvent()
        {
            bool playFlag = false;
            // Detail-style pages open the character popup or page, confirmation pages ignore taps
            // entirely, and every other page gets the tap through _pressSubject; only that last
            // case enables the sounds below.
            switch (_pageType)
            {
                case PageType.BreakLimitMaterialPreConfirm:
                case PageType.SaleConfirm:
                case PageType.GachaResult:
                    TransitionCharacterDetail();
                    playFlag = false;
                    break;
                case PageType.SaleGradeLockConfirm:
                case PageType.BreakLimitMaterialConfirm:
                case PageType.EnhanceMaterialConfirm:
                    return;
                default:
                    // Emitted before the sound checks, so page subscribers can update selection
                    // and tap count first and the checks read the state they leave behind.
                    _pressSubject.OnNext(Unit.Default);
                    playFlag = true;
                    break;
            }
            // If the node is still selected with a count above 0 after the page reacted, SE5
            // plays.
            if (IsSelecting && TapNumber.Value > 0 && playFlag)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE5);
                return;
            }

            // If the node is not selected but its previous count was above 0, SE6 plays. E.g.
            // after the page calls UpdateSelectedMaterialNumber(0) and Unselect on a node that had
            // count 2, _lastNumber is 2 and IsSelecting is false. A tap on an unselected node with
            // no history plays nothing here.
            if (IsSelecting == false && _lastNumber > 0 && playFlag)
            {
                SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE6);
                return;
            }
        }

        /// <summary>
        /// 直前の選択素材枚数
        /// </summary>
        private int _lastNumber;

        /// <summary>
        /// 素材・売却確認画面などでは何もせず、それ以外ではキャラクター詳細に遷移する処理
        /// </summary>
        public void OnLongPressEvent()
        {
            // Every page not listed opens detail, including pages whose taps go to _pressSubject;
            // the episode select page ignores long presses even though its taps are forwarded.
            switch (_pageType)
            {
                case PageType.SaleGradeLockConfirm:
                case PageType.BreakLimitMaterialConfirm:
                case PageType.EnhanceMaterialConfirm:
                case PageType.CharacterEpisodeSelect:
                    return;
                default:
                    TransitionCharacterDetail();
                    break;
            }
        }
        #endregion

        #region 編成番号出力処理
        public IObservable<bool> InOrganization => _inOrganization;

        /// <summary>
        /// Holds the enum's zero value until SetPageType or ResetPageType is called.
        /// </summary>
        private PageType _pageType;

        public void SetPageType(PageType pageType)
        {
            _pageType = pageType;
        }

        public void ResetPageType()
        {
            _pageType = PageType.UnitList;
        }

        public PageType GetPageType()
        {
            return _pageType;
        }
        #endregion

        public IObservable<CharacterSortType> SortOrder { get; private set; }

        private readonly bool _doesDisplayBreakLimt;
        public bool DoesDisplayBreakLimt => _doesDisplayBreakLimt;
        /// <summary>
        /// Shows the character's current burst count from its Strength.
        /// </summary>
        public int CurrentBreakLimitCount => BreakLimit;

        private const int POPUP_IS_MATERIAL_DETAIL = 59;
        private const string TEXT_FORMAT_MATERIAL_DETAIL = "<color=#ffee33>{0}</color>\n{1}";
        /// <summary>
        /// Flips selection with a click sound, unlike Select and Unselect, which set the value
        /// silently.
        /// </summary>
        public void ToggleSelectedValue()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            _isSelected.Value = !_isSelected.Value;
        }

        public void Select()
        {
            _isSelected.Value = true;
        }

        public void Unselect()
        {
            _isSelected.Value = false;
        }

        public void SetGrayOutedFlag(bool isGrayOut)
        {
            _isGrayOuted.Value = isGrayOut;
        }

        /// <summary>
        /// 選択素材枚数表示更新メソッド
        /// </summary>
        public void UpdateSelectedMaterialNumber(int number)
        {
            // Negative counts clear the whole material state, including _lastNumber, so the next
            // tap cannot trigger the deselect sound.
            if (number < 0)
            {
                ResetSelectedMaterialNumber();
                return;
            }

            // IsMaterialChoiceCharacter ends up true only for a positive count.
            IsMaterialChoiceCharacter = true;

            if (number == 0)
            {
                IsMaterialChoiceCharacter = false;
            }

            // The old count is saved before it is overwritten; e.g. going from 3 to 0 leaves
            // _lastNumber at 3 and TapNumber at 0, which OnClickEvent uses to pick SE6.
            _lastNumber = _tapNumber.Value;
            _tapNumber.Value = number;
        }

        /// <summary>
        /// 素材選択状態をリセットする用のメソッド
        /// </summary>
        private void ResetSelectedMaterialNumber()
        {
            IsMaterialChoiceCharacter = false;
            _lastNumber = 0;
            _tapNumber.Value = 0;
        }

        /// <summary>
        /// キャラクター編成状態を判定
        /// </summary>
        /// <param name="partys"></param>
        void SetInOrganization(List<Program.Scripts.Domains.Party.Party> partys)
        {
            // Reset first, so a null list or a character found in no party ends up false.
            _inOrganization.Value = false;
            if (partys == null)
            {
                return;
            }

            // Each party's leader, four main members and sub member are compared by UniqueID
            // value, skipping empty slots and slots without a character. The first match in any
            // party sets the flag and stops the scan. E.g. a party whose Member3 holds the same id
            // marks the character as organized even if no other party does.
            foreach (var party in partys)
            {
                if (party.Formation.Leader != null &&
                    party.Formation.Leader.Character != null &&
                    party.Formation.Leader.Character.UniqueID.Value == _character.UniqueID.Value)
                {
                    _inOrganization.Value = true;
                    break;
                }

                if ((party.Formation.MainMembers.Member1 != null &&
                    party.Formation.MainMembers.Member1.Character != null &&
                    party.Formation.MainMembers.Member1.Character.UniqueID.Value == _character.UniqueID.Value) ||
                    (party.Formation.MainMembers.Member2 != null &&
                    party.Formation.MainMembers.Member2.Character != null &&
                    party.Formation.MainMembers.Member2.Character.UniqueID.Value == _character.UniqueID.Value) ||
                    (party.Formation.MainMembers.Member3 != null &&
                    party.Formation.MainMembers.Member3.Character != null &&
                    party.Formation.MainMembers.Member3.Character.UniqueID.Value == _character.UniqueID.Value) ||
                    (party.Formation.MainMembers.Member4 != null &&
                    party.Formation.MainMembers.Member4.Character != null &&
                    party.Formation.MainMembers.Member4.Character.UniqueID.Value == _character.UniqueID.Value))
                {
                    _inOrganization.Value = true;
                    break;
                }

                if (party.Formation.SubMember != null &&
                    party.Formation.SubMember.Character != null &&
                    party.Formation.SubMember.Character.UniqueID.Value == _character.UniqueID.Value)
                {
                    _inOrganization.Value = true;
                    break;
                }
            }
        }
    }
}
