/*
 * Represents one owned character in the evolution base list. Display values are read directly from
 * the wrapped character. The selection observer and sort filter come from the store, so a tap
 * pushes the character into the store and the sort indicator follows the shared filter. A long
 * press opens the character detail popup. Party membership is computed from the parties passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.Party;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UI.Scripts.Sound;
using UI.Scripts.Voice;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class EvolutionBaseCharacterThumbnailViewModel : ICommonCharacterThumbnailViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        /// <summary>
        /// May be null, in which case InOrganization reports false.
        /// </summary>
        private readonly List<Program.Scripts.Domains.Party.Party> _parties;
        private readonly IObserver<Program.Scripts.Domains.Character.Character> _selectObserver;
        private readonly IObservable<CharacterSortFilter> _sortFilterObservable;

        public EvolutionBaseCharacterThumbnailViewModel(Program.Scripts.Domains.Character.Character character,
            List<Program.Scripts.Domains.Party.Party> parties,
            IObserver<Program.Scripts.Domains.Character.Character> selectObserver,
            IObservable<CharacterSortFilter> sortFilterObservable)
        {
            _character = character;
            _parties = parties;
            _selectObserver = selectObserver;
            _sortFilterObservable = sortFilterObservable;
        }

        public int UniqueID => _character.UniqueID.Value;
        public string ResourceID => _character.ResourceID.Value;
        public int CharacterLevel => _character.Strength.Level;
        public ICharacterParametersViewModel CharacterParameters => new CharacterParametersViewModel(_character, null);
        public bool IsGradeDisplay => true;
        public int Grade => _character.Spec.Grade.Value;
        public CharacterType CharacterType => _character.Group.CharacterType;
        public IReadOnlyReactiveProperty<bool> IsLockProperty => _character.UserSettings.IsLock;
        /// <summary>
        /// Observable.Return captures the value when the property is read. So this flag,
        /// InOrganization and IsGrayOuted do not update while the view model is alive.
        /// </summary>
        public IObservable<bool> IsNew => Observable.Return(_character.IsNew);
        public bool IsTouchable => true;
        /// <summary>
        /// Characters that cannot evolve are grayed out, but IsTouchable stays true, so tapping
        /// them still raises OnClickEvent.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsGrayOuted => Observable.Return(!_character.IsEvolvable).ToReactiveProperty();

        public void OnClickEvent()
        {
            // Plays the select voice for this character, then pushes the character into the
            // selection observer.
            CharaVoicePlayer.PlayVoice(CharaVoiceType.UnitSelect,_character.ResourceID.Value,1);
            _selectObserver.OnNext(_character);
        }

        public void OnLongPressEvent()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(UIEnum.SoundTypeCommon.CommonSE4);
            var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            // Passes the detail popup the same lock property that IsLockProperty exposes, along
            // with the character's ID.
            transition.Bind(_character.UniqueID, _character.UserSettings.IsLock, false);
            TransitionController.Instance.Transition(transition);
        }

        public IObservable<bool> InOrganization
        {
            get
            {
                if (_parties == null)
                {
                    return Observable.Return(false);
                }
                // Flattens every party's slot map, skips null slots, and checks whether any slot
                // holds a character with this UniqueID. For example, parties {A, null} and {B}
                // give true for character B and false for C.
                var result = _parties.SelectMany(x => x.PartyMap.Values)
                    .Where(x => x != null)
                    .Any(x => x.Character.UniqueID.Equals(_character.UniqueID));
                return Observable.Return(result);
            }
        }

        public IObservable<CharacterSortType> SortOrder =>
            _sortFilterObservable.Select(x => x.SortType);

        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
        public bool DoesDisplayBreakLimt => false;
        public int CurrentBreakLimitCount => 0;
        public bool IsFriend => false;
        /// <summary>
        /// Each access creates a new property that holds 0.
        /// </summary>
        public IReadOnlyReactiveProperty<int> TapNumber => new IntReactiveProperty(0);

        public IObservable<bool> IsSelected => Observable.Return(false);
    }
}
