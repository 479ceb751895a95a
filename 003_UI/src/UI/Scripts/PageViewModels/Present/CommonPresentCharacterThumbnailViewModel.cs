/*
 * Fixed-data character thumbnail model for present screens: the constructor fills resource ID,
 * grade, character type and the new flag, and the other members return a constant or their
 * default. IsNew is the only live value, combining the stored flag with InOrganization.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Present
{
    /// <summary>
    /// ガチャ遊び画面のキャラクターのイメージのViewmodel
    /// </summary>
    public class CommonPresentCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        /// <summary>
        /// Holds the constructor's new flag as a ReactiveProperty so that IsNew can combine it with
        /// InOrganization.
        /// </summary>
        private readonly ReactiveProperty<bool> _isNew = new ReactiveProperty<bool>(false);

        /// <summary>
        /// キャラクター一覧のサムネイルのViewModel
        /// </summary>
        /// <param name="resourceID"></param>
        /// <param name="grade"></param>
        /// <param name="characterType"></param>
        public CommonPresentCharacterThumbnailViewModel(string resourceID, int grade, bool isNew, Program.Scripts.Domains.Character.CharacterType characterType)
        {
            ResourceID = resourceID;
            Grade = grade;
            CharacterType = characterType;
            _isNew.Value = isNew;
        }

        /// <summary>
        /// UniqueID, DoesDisplayBreakLimt, CurrentBreakLimitCount, IsFriend and IsTouchable are
        /// never assigned, so they read as 0 or false.
        /// </summary>
        public int UniqueID { get; }
        public string ResourceID { get; }
        public int CharacterLevel => 0;
        public bool DoesDisplayBreakLimt { get; }
        public int CurrentBreakLimitCount { get; }
        public bool IsGradeDisplay => true;
        public int Grade { get; }
        public Program.Scripts.Domains.Character.CharacterType CharacterType { get; }
        public bool IsFriend { get; }
        /// <summary>
        /// InOrganization always yields false, so this emits the stored new flag unchanged; each
        /// access builds a new combined stream.
        /// </summary>
        public IObservable<bool> IsNew
            => Observable
              .CombineLatest(_isNew, InOrganization, (b1, b2) => b1 && !b2);
        public bool IsTouchable { get; }

        public ICharacterParametersViewModel CharacterParameters => null;
        /// <summary>
        /// Each access creates a fresh property holding a constant, so subscribers get one value
        /// and never see a change.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new ReactiveProperty<bool>(false);
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new ReactiveProperty<bool>(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new ReactiveProperty<int>(0);
        public IObservable<bool> IsSelected => new ReactiveProperty<bool>(false);
        public IObservable<bool> InOrganization => new ReactiveProperty<bool>(false);
        public IObservable<CharacterSortType> SortOrder => new ReactiveProperty<CharacterSortType>(CharacterSortType.Name);

        /// <summary>
        /// Clicks and long presses have no effect on this thumbnail.
        /// </summary>
        public void OnClickEvent()
        {
        }

        public void OnLongPressEvent()
        {
        }

        public Element Element => Element.None;
    }
}
