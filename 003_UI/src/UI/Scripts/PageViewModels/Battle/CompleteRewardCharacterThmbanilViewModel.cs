/*
 * Supplies the character thumbnail in the completion reward popup from only a resource ID, a grade
 * and a character type. Every other interface member returns a fixed value, so the thumbnail
 * always shows its grade, cannot be touched and never shows lock, new, selection, organization or
 * gray-out states.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using BattleStage.Scripts.Domain.BattleUnit;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// 獲得報酬ポップアップのキャラサムネイル
    /// </summary>
    public class CompleteRewardCharacterThmbanilViewModel : ICommonCharacterThumbnailViewModel
    {
        public CompleteRewardCharacterThmbanilViewModel(
            string resourceId,
            int grade,
            CharacterType characterType)
        {
            ResourceID = resourceId;
            Grade = grade;
            CharacterType = characterType;
        }

        public string ResourceID { get; private set; }
        /// <summary>
        /// Always true, so the grade passed to the constructor is displayed.
        /// </summary>
        public bool IsGradeDisplay { get { return true; } }
        public int Grade { get; private set; }
        public CharacterType CharacterType { get; private set; }

        public int UniqueID { get { return 0; } }

        public int CharacterLevel { get { return 0; } }

        public ICharacterParametersViewModel CharacterParameters { get { return null; } }

        public bool DoesDisplayBreakLimt { get { return false; } }

        public int CurrentBreakLimitCount { get { return 0; } }

        public bool IsFriend { get { return false; } }

        /// <summary>
        /// Each read creates a new property holding false, so separate reads share nothing and
        /// subscribers never see a change.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty { get { return new BoolReactiveProperty(false); } }

        public IObservable<bool> IsNew { get { return new BoolReactiveProperty(false); } }

        public bool IsTouchable { get { return false; } }

        public IReadOnlyReactiveProperty<bool> IsGrayOuted { get { return new BoolReactiveProperty(false); } }

        public IReadOnlyReactiveProperty<int> TapNumber { get { return new IntReactiveProperty(0); } }

        public IObservable<bool> IsSelected { get { return new BoolReactiveProperty(false); } }
        public Element Element { get { return Element.None; } }

        /// <summary>
        /// Empty handlers; IsTouchable is false and taps do nothing.
        /// </summary>
        public void OnClickEvent()
        {
        }

        public void OnLongPressEvent()
        {
        }

        public IObservable<bool> InOrganization { get { return new BoolReactiveProperty(false); } }
        /// <summary>
        /// A new Subject that nothing feeds, so subscribers never receive a sort order.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder { get { return new Subject<CharacterSortType>(); } }
    }

}
