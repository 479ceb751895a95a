/*
 * A display-only character thumbnail for login bonus rewards. It holds only the resource ID,
 * character type, grade and whether the grade is shown. Every other thumbnail query gets a fixed
 * neutral answer.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.LoginBonus
{
    public class LoginBonusCharacterRewardThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        public LoginBonusCharacterRewardThumbnailViewModel(
            string resourceID,
            CharacterType characterType,
            bool isGradeDisplay,
            int grade)
        {
            ResourceID = resourceID;
            CharacterType = characterType;
            IsGradeDisplay = isGradeDisplay;
            Grade = grade;
        }

        /// <summary>
        /// No unit instance backs this thumbnail, so ID, level and break limit count are zero.
        /// CharacterParameters is null, so code reading parameters from it must handle null.
        /// </summary>
        public int UniqueID => 0;
        public string ResourceID { get; }
        public int CharacterLevel => 0;
        public ICharacterParametersViewModel CharacterParameters => null;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsGradeDisplay { get; }
        public int Grade { get; }
        public CharacterType CharacterType { get; }
        public bool IsFriend => false;
        /// <summary>
        /// Each read returns a new reactive property holding false or zero that never changes. A
        /// subscriber gets that single value and nothing later.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new BoolReactiveProperty(false);
        public IObservable<bool> IsNew => new BoolReactiveProperty(false);
        /// <summary>
        /// Not touchable, and the click and long-press handlers below are empty, so taps do
        /// nothing.
        /// </summary>
        public bool IsTouchable => false;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> IsSelected => new BoolReactiveProperty(false);
        public void OnClickEvent()
        {
        }
        public void OnLongPressEvent()
        {
        }
        public IObservable<bool> InOrganization => new BoolReactiveProperty(false);
        /// <summary>
        /// A default ReactiveProperty holds default(CharacterSortType) and never changes.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => new ReactiveProperty<CharacterSortType>();
        public Element Element => Element.None;
    }
}
