/*
 * Display-only character thumbnail showing ID, type, level, grade and lock state. Everything else
 * is reported as a fixed default: no parameters, not new, not in a party, no element, name sort,
 * not selected, not grayed out, and no interaction. Unlike
 * GradeLockConfirmCharacterThumbnailViewModel, it ignores the character's IsNew flag, element and
 * party setting.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Character
{
    public class MaterialCharaPopupCommonThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        
        public MaterialCharaPopupCommonThumbnailViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }

        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public int CharacterLevel => _character.Strength.Level;
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;

        /// <summary>
        /// Returns null, so any view reading this thumbnail's parameters must handle a null value.
        /// </summary>
        public ICharacterParametersViewModel CharacterParameters => null;

        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
        /// <summary>
        /// Always false here, whatever the character's own IsNew flag says.
        /// </summary>
        public IObservable<bool> IsNew => Observable.Return(false);
        public bool IsTouchable => false;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);

        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        
        public void OnClickEvent()
        {
            
        }
        
        public void OnLongPressEvent()
        {

        }

        public IObservable<bool> InOrganization => Observable.Return(false);   
        public IObservable<CharacterSortType> SortOrder => Observable.Return(CharacterSortType.Name); 
        /// <summary>
        /// Always None rather than the character's group element, so the thumbnail shows no
        /// element.
        /// </summary>
        public Element Element => Element.None;   
        public IObservable<bool> IsSelected => Observable.Return(false);
    }
}
