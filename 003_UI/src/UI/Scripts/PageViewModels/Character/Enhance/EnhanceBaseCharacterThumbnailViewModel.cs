/*
 * Adapts one owned character to the common thumbnail interface for the step where the base
 * character for enhancement is picked. Most display values are read straight from the wrapped
 * character. Gray-out, tap number, selection, break limit and friend flags are fixed constants, so
 * every base candidate looks equally available. A tap sends the character to the select observer
 * and then moves the enhance flow to the material-choice stage, while a long press opens the
 * character detail popup instead. The sort order is the only value that follows a stream, the sort
 * filter the owner supplies.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UI.Scripts.Voice;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class EnhanceBaseCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;

        private readonly IObservable<CharacterSortFilter> _sortObservable;

        private readonly IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
        
        /// <summary>
        /// Receives the enhance stage to move to; this thumbnail only ever sends ChoiceMaterials.
        /// </summary>
        private readonly IObserver<CharacterEnhanceState> _stageObserver;


        public EnhanceBaseCharacterThumbnailViewModel(
            Program.Scripts.Domains.Character.Character character,
            IObservable<CharacterSortFilter> sortObservable,
            IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
            IObserver<CharacterEnhanceState> stageObserver
        )
        {
            _character = character;
            _sortObservable = sortObservable;
            _selectObserver = selectObserver;
            _stageObserver = stageObserver;
        }

        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters => new CharacterParametersViewModel(_character);
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        /// <summary>
        /// Observable.Return captures IsNew when the property is read and emits it once, so a later
        /// change on the character does not reach earlier subscribers.
        /// </summary>
        public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
        public bool IsTouchable => true;
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new BoolReactiveProperty(false);
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);
        public IObservable<bool> IsSelected => Observable.Return(false);

        public void OnClickEvent()
        {
            CharaVoicePlayer.PlayVoice(CharaVoiceType.UnitSelect, _character.ResourceID.Value, 1);
            // The base goes out before the stage change, so by the time stage subscribers react to
            // ChoiceMaterials the select observer has already been given it.
            _selectObserver.OnNext(_character);
            _stageObserver.OnNext(CharacterEnhanceState.ChoiceMaterials);
        }

        public void OnLongPressEvent()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
            TransitionController.Instance.Transition(transition);
        }
        public IObservable<bool> InOrganization => Observable.Return(_character.UserSettings.IsOrganzed);
        /// <summary>
        /// Maps each sort filter the owner emits to its sort type, so the thumbnail follows sort
        /// changes as they happen.
        /// </summary>
        public IObservable<CharacterSortType> SortOrder => _sortObservable.Select(x => x.SortType);
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
    }
}
