/*
 * Display-only character thumbnail. It shows the character's ID, level, grade, type, element and
 * lock state. It is not touchable and both handlers do nothing. Party membership comes from the
 * character's own setting rather than a party list, and the sort indicator is fixed.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Character
{
    public class GradeLockConfirmCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private Program.Scripts.Domains.Character.Character _character;

        public GradeLockConfirmCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }
        
        public int UniqueID => _character.UniqueID.Value;

        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        /// <summary>
        /// Each access creates a new parameters view model with a null second argument.
        /// </summary>
        public ICharacterParametersViewModel CharacterParameters => new CharacterParametersViewModel(_character, null);
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        public IObservable<bool> IsNew
        {
            get
            {
                return Observable.Return(_character.IsNew);
            }
        }
        
        public bool IsTouchable => false;
        /// <summary>
        /// Membership is read from the character's own IsOrganzed setting and captured once per
        /// access.
        /// </summary>
        public IObservable<bool> InOrganization => Observable.Return(_character.UserSettings.IsOrganzed);
        /// <summary>
        /// The sort indicator is fixed at Name, regardless of any filter.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => Observable.Return(CharacterSortType.Name);
        public Element Element => _character.Group.Element;

        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
        /// <summary>
        /// The thumbnail is never grayed out. Each access returns a new property holding false.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);

        public IObservable<bool> IsSelected => Observable.Return(false);
        
        public void OnClickEvent()
        {
        }

        public void OnLongPressEvent()
        {
        }
    }
}
