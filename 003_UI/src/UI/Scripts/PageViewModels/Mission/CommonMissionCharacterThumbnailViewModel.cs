/*
 * Character thumbnail for mission rewards that fills the shared thumbnail interface mostly with
 * fixed values. Only the resource ID, grade, level, type and new flag come from the caller. Grade
 * is always displayed, and the thumbnail is never locked, grayed out, selected or in an
 * organization. The click handlers do nothing. Properties that are never set keep their defaults
 * of zero or false.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Mission
{
    public class CommonMissionCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        /// <summary>
        /// Holds the caller's new flag so IsNew can stream it.
        /// </summary>
        private readonly BoolReactiveProperty _isNew = new BoolReactiveProperty(false);
        
        public CommonMissionCharacterThumbnailViewModel(
            string resourceID,
            int grade,
            bool isNew,
            int characterLevel = 1,
            CharacterType characterType = CharacterType.None
        )
        {
            ResourceID = resourceID;
            Grade = grade;
            CharacterLevel = characterLevel;
            CharacterType = characterType;
            _isNew.Value = isNew;
        }

        public int UniqueID { get; }
        public string ResourceID { get; }
        public int CharacterLevel { get; }
        public bool DoesDisplayBreakLimt { get; }
        public int CurrentBreakLimitCount { get; }
        public bool IsGradeDisplay => true;
        public int Grade { get; }
        public CharacterType CharacterType { get; }
        public bool IsFriend { get; }
        /// <summary>
        /// InOrganization always yields false, so IsNew emits the constructor's isNew value: for
        /// example, true &amp;&amp; !false gives true. Each read builds a new combined observable.
        /// </summary>
        public IObservable<bool> IsNew => _isNew.CombineLatest(InOrganization, (b1, b2) => b1 && !b2);
        public bool IsTouchable { get; }
        public ICharacterParametersViewModel CharacterParameters => null;
        /// <summary>
        /// This getter and the ones below return a new property on each read, holding a constant
        /// value.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new ReactiveProperty<bool>(false);
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new ReactiveProperty<bool>(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new ReactiveProperty<int>(0);
        public IObservable<bool> IsSelected => new ReactiveProperty<bool>(false);
        public IObservable<bool> InOrganization => new ReactiveProperty<bool>(false);
        public IObservable<CharacterSortType> SortOrder => new ReactiveProperty<CharacterSortType>(CharacterSortType.Name);
        public void OnClickEvent()
        {
        }

        public void OnLongPressEvent()
        {
        }

        public BattleStage.Scripts.Domain.BattleUnit.Element Element => BattleStage.Scripts.Domain.BattleUnit.Element.None;
    }
}
