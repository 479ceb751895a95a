/*
 * Adapts one character to the common thumbnail interface for the enhancement confirm view, where
 * thumbnails can be inspected but not picked. It holds only the character. Selection, gray-out and
 * tap number are constants and the sort order is fixed to name, so no owner stream drives it. A
 * tap does nothing. A long press plays a sound and then checks whether the character is a material
 * type: materials get a common popup with the character's thumbnail and flavor text, and others
 * get the full character detail popup.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class EnhanceConfirmCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private const int MATERIAL_DETAIL_POPUP_ID = 59;
        /// <summary>
        /// Name on the first line and flavor text on the second; a name "A" with flavor "B" gives
        /// "A", a newline, then "B".
        /// </summary>
        private const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";
        private Program.Scripts.Domains.Character.Character _character;

        public EnhanceConfirmCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }
        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters => new CharacterParametersViewModel(_character);
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
        public bool IsTouchable => true;

        public void OnLongPressEvent()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            if (_character.IsMaterialType)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                // The callback gets an object carrying a CommonUnitThumbnail and binds it to a
                // material popup view model built from the same character.
                transition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(
                        new MaterialCharaPopupCommonThumbnailViewModel(_character),
                        false,
                        true,
                        false);
                };
                transition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);
                // Any select button on that popup closes it; the button type is ignored.
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }
            else
            {
                var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
                transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
                TransitionController.Instance.Transition(transition);
            }
        }

        public IObservable<bool> InOrganization => Observable.Return(_character.UserSettings.IsOrganzed);
        /// <summary>
        /// Fixed to name sort, unlike the base and material thumbnails, which follow the owner's
        /// sort filter.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => Observable.Return(CharacterSortType.Name);
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> IsSelected => Observable.Return(false);
        /// <summary>
        /// Taps are accepted, since IsTouchable is true, but have no effect.
        /// </summary>
        public void OnClickEvent()
        {
        }
    }
}
