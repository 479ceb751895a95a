/*
 * Adapts a CharacterStory to the shared character thumbnail, showing the character's IDs and type,
 * a new badge and the selection state. Selection is shared: every thumbnail made with the same
 * BehaviorSubject pushes its story into it on click and compares its own group against the latest
 * value, so one tap moves the highlight across the list. The remaining interface members return
 * fixed defaults.
 */
using System.Linq;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Episode.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Episode
{
    public class EpisodeCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        public EpisodeCharacterThumbnailViewModel(CharacterStory characterStory, BehaviorSubject<CharacterStory> selectSubject)
        {
            _characterStory = characterStory;
            _selectSubject = selectSubject;
        }

        public int UniqueID => _characterStory.CharacterModel.UniqueID.Value;
        public string ResourceID => _characterStory.CharacterModel.ResourceID.Value;
        public CharacterType CharacterType => _characterStory.CharacterModel.Group.CharacterType;
        /// <summary>
        /// Each read builds a fresh stream. Every normal and secret episode yields "released and
        /// not read". CombineLatest waits until all episodes have reported, and the badge is then
        /// true if any one is. For episodes (released, read) and (released, unread), it gives true.
        /// </summary>
        public IObservable<bool> IsNew { 
            get {
                var episodes = _characterStory.CharacterNormalEpisodes.Concat(_characterStory.CharacterSecretEpisodes);
                var episodeObservables = episodes.Select(episode => episode.IsReleased.CombineLatest(
                    episode.IsAlreadyRead, (release, read) => release && !read));
                return episodeObservables.CombineLatest().Select(xs => xs.Any(isNew => isNew));
            }
        }
        public bool IsTouchable => true;
        public IObservable<bool> IsSelected
        {
            get
            {
                // Matches on group ID rather than on the story instance, and a null selection
                // gives false. DistinctUntilChanged keeps cards that are not part of a selection
                // change from emitting.
                return _selectSubject.Select(x => x != null && x.CharacterModel.Group.GroupID == _characterStory.CharacterModel.Group.GroupID)
                    .DistinctUntilChanged();
            }
        }

        public void OnClickEvent()
        {
            SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE1);
            _selectSubject.OnNext(_characterStory);
        } 
        public void OnLongPressEvent() { }

        // Unusedプロパティ
        public int CharacterLevel => 0;
        public Interfaces.Character.ICharacterParametersViewModel CharacterParameters => null;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsGradeDisplay => false;
        public int Grade => 0;
        public bool IsFriend => false;
        /// <summary>
        /// Each read returns a new fixed property, so these values never change.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new BoolReactiveProperty(false);
        public IObservable<UIEnum.SortFilterType.Character.CharacterSortType> SortOrder => new ReactiveProperty<UIEnum.SortFilterType.Character.CharacterSortType>();
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> InOrganization => new BoolReactiveProperty(false);
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => BattleStage.Scripts.Domain.BattleUnit.Element.None;
        private readonly CharacterStory _characterStory;
        private readonly BehaviorSubject<CharacterStory> _selectSubject;
    }
}
