/*
 * Presents a character on the sale confirmation list as a read-only thumbnail. Values come
 * straight from the character, and the display flags are fixed: the grade is shown, and the
 * thumbnail is never selected, grayed out or marked as a friend, with no limit-break display.
 * Tapping does nothing. Long pressing opens either a material detail popup or the full character
 * detail popup.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Sale
{
    public class SaleCharacterConfirmThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        const int MATERIAL_DETAIL_POPUP_ID = 59;
        /// <summary>
        /// Joins the name and the flavor text on two lines, so a name A with flavor B gives the
        /// body A, a line break, then B.
        /// </summary>
        const string MATERIAL_DETAIL_POPUP_BODY_FORMAT = "{0}\n{1}";
        Program.Scripts.Domains.Character.Character _character;
        public SaleCharacterConfirmThumbnailViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }

        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters => 
            new CharacterParametersViewModel(_character,null);
        
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public UniRx.IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        /// <summary>
        /// Observable.Return captures IsNew when the property is read and emits it once, so later
        /// changes to the character do not reach the view. InOrganization below works the same way.
        /// </summary>
        public IObservable<bool> IsNew => UniRx.Observable.Return(_character.IsNew);
        public bool IsTouchable => true;
        public void OnLongPressEvent()
        {
            SingletonMonoBehaviour<Sound.SoundPlayer>.Instance.PlayCommonSound(UIEnum.SoundTypeCommon.CommonSE4);

            // Material-type characters get the common popup, with the thumbnail prefab bound
            // through BindForOtherPrefab and the composed body text. Any button closes the popup.
            if (_character.IsMaterialType)
            {
                var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_DETAIL_POPUP_ID);
                transition.Config.BindForOtherPrefab = o =>
                {
                    o.GetComponent<CommonUnitThumbnail>().Bind(new MaterialCharaPopupCommonThumbnailViewModel(_character),false,true,false);
                };
                transition.Config.BodyText = string.Format(MATERIAL_DETAIL_POPUP_BODY_FORMAT, _character.Name, _character.Group.Flavor.Text.Value);
                // 小ポップアップをアクティブ
                PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_DETAIL_POPUP_ID).Subscribe(type =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                });
            }
            else
            {
                // Other characters open the detail popup, bound to the character's unique id and
                // lock property.
                var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
                transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);

                // 小ポップアップをアクティブ
                TransitionController.Instance.Transition(transition);
            }
        }
        public IObservable<bool> InOrganization => UniRx.Observable.Return(_character.UserSettings.IsOrganzed);
        /// <summary>
        /// The sort type is fixed to Name for every confirmation thumbnail, whatever the page's
        /// sort setting.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => UniRx.Observable.Return(CharacterSortType.Name);
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
        /// <summary>
        /// A new property is created on each read, so these values stay constant.
        /// </summary>
        public UniRx.IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public UniRx.IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> IsSelected => UniRx.Observable.Return(false);
        public void OnClickEvent()
        {
        }
    }
}
