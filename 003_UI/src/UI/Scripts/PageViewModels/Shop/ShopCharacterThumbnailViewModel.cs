/*
 * Presents a domain character as a shop thumbnail. Resource ID, level, grade, type and the four
 * stats are copied once in the constructor. Most other thumbnail members return fixed values, such
 * as no lock, not new, not a friend and unique ID 0. A click or a long press goes through
 * ShowGoodsData, which plays a sound under a short loading overlay. It then either opens a common
 * popup for material characters or moves to the library character detail page for all others.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine;
using BS = BattleStage.Scripts.Domain.BattleUnit;

namespace UI.Scripts.PageViewModels.Shop
{
    public class ShopCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel, ICharacterParametersViewModel
    {
        /// <summary>
        /// The same ID is passed to both GetCommonPopupTransition and
        /// ObservableCommonPopupSelectButton, so the popup that is configured is the one whose
        /// buttons are watched.
        /// </summary>
        private const int POPUP_ID = 59;
        /// <summary>
        /// Puts the character name on the first line of the popup body and the flavor text on the
        /// second.
        /// </summary>
        private const string POPUP_TEXT_FORMAT = "{0}\n{1}";
        /// <summary>
        /// The lock, gray-out and tap-number properties start at their defaults and are never
        /// assigned in this class, so they report false, false and 0.
        /// </summary>
        private readonly IReadOnlyReactiveProperty<bool> _isLockProperty = new ReactiveProperty<bool>();
        private readonly Program.Scripts.Domains.Character.Character _character;
        private readonly IReadOnlyReactiveProperty<bool> _isGrayOunted = new ReactiveProperty<bool>();
        private readonly IReadOnlyReactiveProperty<int> _tapNumber = new ReactiveProperty<int>();
        private readonly Subject<bool> _isSelectedSubject = new Subject<bool>();

        public ShopCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character, bool isTouchable, bool isShowLevel)
        {
            IsTouchable = isTouchable;
            ResourceID = character.ResourceID.Value;
            // Level defaults to 0 and is read from Strength only when isShowLevel is true, so a
            // level 30 character shown with isShowLevel false reports 0.
            CharacterLevel = 0;
            if (isShowLevel)
            {
                CharacterLevel = character.Strength.Level;
            }

            Grade = character.Spec.Grade.Value;
            CharacterType = character.Spec.CharacterType;
            _character = character;
            // The stats are read once here, so later changes to character.Strength do not reach
            // these properties.
            Hp = character.Strength.Hp;
            Attack = character.Strength.Attack;
            Defense = character.Strength.Defense;
            Agility = character.Strength.Agility;
        }

        public int UniqueID { get { return 0; } }
        public string ResourceID { get; }
        public int CharacterLevel { get; }
        /// <summary>
        /// Returns this object, because the class also implements ICharacterParametersViewModel and
        /// serves Hp, Attack, Defense and Agility itself.
        /// </summary>
        public ICharacterParametersViewModel CharacterParameters => this;
        public bool IsGradeDisplay { get { return true; } }
        public int Grade { get; private set; }
        public CharacterType CharacterType { get; private set; }
        public bool IsFriend { get { return false; } }
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _isLockProperty;
        /// <summary>
        /// Each read builds a new BoolReactiveProperty holding false, so every subscriber gets its
        /// own source that reports false.
        /// </summary>
        public IObservable<bool> IsNew { get { return new BoolReactiveProperty(false); } }
        public bool IsTouchable { get; }
        public IReadOnlyReactiveProperty<bool> IsGrayOuted { get { return _isGrayOunted; } }
        public IReadOnlyReactiveProperty<int> TapNumber { get { return _tapNumber; } }
        public IObservable<bool> IsSelected => _isSelectedSubject;
        public void OnClickEvent() { ShowGoodsData(); }
        public void OnLongPressEvent() { ShowGoodsData(); }
        /// <summary>
        /// Emits a single false and completes.
        /// </summary>
        public IObservable<bool> InOrganization => Observable.Return(false);
        /// <summary>
        /// Callers get null here rather than an observable.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => null;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public int Hp { get; }
        public int Attack { get; }
        public int Defense { get; }
        public int Agility { get; }

        private void ShowGoodsData()
        {
            LoadingShortTransition.StartLoading();
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            // Material characters get a small popup with a thumbnail and text instead of the full
            // library detail page.
            if (_character.IsMaterialType)
            {
                var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_ID);
                var data = new Character.MaterialCharaPopupCommonThumbnailViewModel(_character);

                // The popup calls this with its extra prefab object, and the callback binds the
                // material thumbnail view model to the CommonUnitThumbnail found on it.
                popupTransition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(data, false, true, false);
                };

                popupTransition.Config.BodyText = string.Format(POPUP_TEXT_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);

                // Whichever popup button is selected, the reaction is the same: the popup is
                // closed.
                PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_ID)
                    .Subscribe(selectType => PopupController.Instance.CloseStartAsCoroutine());

                // Loading ends as soon as the popup is set up, and the return skips the
                // detail-page path.
                LoadingShortTransition.EndLoading();
                return;
            }

            // Non-material characters open the library detail page, keyed by the character's group
            // ID rather than the individual character.
            var transition = PopupController.Instance.GetTransition<LibraryCharacterDetailTransition>();
            transition.Initialize(_character.Group.GroupID);
            SingletonMonoBehaviour<TransitionController>.Instance.Transition(transition);
            LoadingShortTransition.EndLoading();
        }

        /// <summary>
        /// Read from the character group on each access instead of being copied in the constructor.
        /// </summary>
        public BS.Element Element => _character.Group.Element;
    }
}
