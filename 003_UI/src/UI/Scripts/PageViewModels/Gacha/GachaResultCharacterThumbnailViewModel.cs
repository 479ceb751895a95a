/*
 * Presents one character obtained from a gacha as a common character thumbnail.
 * GachaResultCharacterThumbnailViewModel reads the level, break-limit count, grade, type and lock
 * state from the wrapped domain character and fixes the rest: break limit hidden, grade shown, not
 * a friend, always touchable and no element. Its grayed-out, tap-number, selected, organization
 * and sort-order properties are set once in the constructor and never changed here. Tapping and
 * long-pressing do the same thing: they open a material popup for material-type characters and the
 * character detail transition for all others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Utils;
using UI.Scripts.Interfaces;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Character;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Gacha
{
    public class GachaResultCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private const int POPUP_MATERIAL_DETAIL_ID = 59;
    
        private const string TEXT_FORMAT_MATERIAL_DETAIL = "<color=#ffee33>{0}</color>\n{1}";
        private readonly Program.Scripts.Domains.Character.Character _character;

        public GachaResultCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character           = character;
            CharacterParameters  = new CharacterParametersViewModel(_character);
            IsGrayOuted          = new ReactiveProperty<bool>(false);
            TapNumber            = new ReactiveProperty<int>(0);
            IsSelected           = new ReactiveProperty<bool>(false);
            InOrganization       = new ReactiveProperty<bool>(false);
            SortOrder            = new ReactiveProperty<CharacterSortType>(CharacterSortType.Default);
        }

        public int UniqueID => _character.UniqueID.Value;


        public string ResourceID => _character.ResourceID.Value;

        public int CharacterLevel => _character.Strength.Level;

        public ICharacterParametersViewModel CharacterParameters { get; }

        public bool DoesDisplayBreakLimt => false;

        public int CurrentBreakLimitCount => _character.Strength.Burst;

        public bool IsGradeDisplay => true;

        public int Grade => _character.Spec.Grade.Value;

        public CharacterType CharacterType => _character.Group.CharacterType;

        public bool IsFriend => false;

        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;

        /// <summary>
        /// The getter builds a new property from _character.IsNew each time it is read, so the flag
        /// is captured at that moment; since InOrganization stays false, the result equals that
        /// flag.
        /// </summary>
        public IObservable<bool> IsNew =>
            Observable.CombineLatest(new BoolReactiveProperty(_character.IsNew), InOrganization,
                (b1, b2) => b1 && !b2);

        public bool IsTouchable => true;

        public IReadOnlyReactiveProperty<bool> IsGrayOuted { get; }
        public IReadOnlyReactiveProperty<int> TapNumber { get; }
        public IObservable<bool> IsSelected { get; }

        public void OnClickEvent()
        {
            OpenCharacterDetail();
        }

        public void OnLongPressEvent()
        {
            OpenCharacterDetail();
        }

        public IObservable<bool> InOrganization { get; private set; }
        public IObservable<CharacterSortType> SortOrder { get; private set; }

        private void OpenCharacterDetail()
        {
            // The sound plays before the branch, so both material and normal characters get it.
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            if (_character.IsMaterialType)
            {
                // Any selection in the material popup, whatever its type, closes the popup.
                OpenMaterialPopup().Subscribe(type => PopupController.Instance.CloseStartAsCoroutine());
                return;
            }

            var transition =
                PopupController.Instance.GetTransition<CharacterDetailATransition>();
            // The lock property object itself is passed, not its current value.
            transition.Bind(_character.UniqueID, _character.UserSettings.IsLock);
            TransitionController.Instance.Transition(transition);
        }

        private IObservable<SelectType> OpenMaterialPopup()
        {
            // The opening coroutine and the transition are both looked up with
            // POPUP_MATERIAL_DETAIL_ID, so the two lookups must keep using the same ID.
            IEnumerator popupView = PopupController.Instance.OpenCommonPopup(POPUP_MATERIAL_DETAIL_ID);
            var         transition       = PopupController.Instance.GetCommonPopupTransition(POPUP_MATERIAL_DETAIL_ID);
            var data = new MaterialCharaPopupCommonThumbnailViewModel(_character);
            transition.Config.BindForOtherPrefab = o =>
            {
                // When the popup instantiates its extra prefab, this callback binds the material
                // thumbnail data to the prefab's CommonUnitThumbnail component.
                o.GetComponent<CommonUnitThumbnail>().Bind( data, false, true );
            };
            // For a name N and flavor text F this yields the rich-text body
            // <color=#ffee33>N</color> followed by a newline and F, with the colored name on the
            // first line and the flavor text below it.
            transition.Config.BodyText = string.Format(TEXT_FORMAT_MATERIAL_DETAIL, _character.Name, _character.Group.Flavor.Text.Value);
            // FromCoroutineValue runs the popup coroutine and emits the IObservable<SelectType> it
            // yields; SelectMany flattens that into the user's selection.
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => popupView).SelectMany(x => x);
        }

        public Element Element => Element.None;
    }
}
