/*
 * View model for one character entry in a selection list. It copies display values from the
 * Character at construction and tracks whether it is the selected entry by comparing CharacterIDs
 * with each value from the selectedCharacter stream. A click reports the character on
 * ClickedCharacterAsObservable. A long press instead opens a detail popup for the character's
 * group through the popup and transition controllers. Several members return fixed values or newly
 * created reactive properties rather than shared state.
 */
using System;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.SelectedTicket
{
    using Character = Program.Scripts.Domains.Character.Character;
    /// <summary>
    /// ライブラリーの左に表示されるやつ
    /// </summary>
    public class SelectCharacterSubjectViewModel : ISelectCharacterSubjectViewModel
    {
        private readonly Character _character;
        private readonly ReactiveProperty<CharacterSortType> _sortOrder;
        private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);
        private readonly Subject<Character> _pressSubject = new Subject<Character>();

        public SelectCharacterSubjectViewModel(Character character,
            IObservable<Character> selectedCharacter,
            bool isTouchable = true)
        {
            _character = character;
            // The sort order starts at Name, and nothing in this class changes it.
            _sortOrder = new ReactiveProperty<CharacterSortType>(CharacterSortType.Name);
            ResourceID = character.ResourceID.Value;
            Grade = character.Spec.Grade.Value;
            CharacterLevel = character.Strength.Level;
            CharacterType = character.Group.CharacterType;
            IsTouchable = isTouchable;
            // A null from the stream clears the selection instead of throwing. Otherwise the entry
            // is selected only when its CharacterID matches the emitted character's.
            selectedCharacter.Subscribe(chara =>
            {
                _isSelected.Value = chara != null && _character.CharacterID == chara.CharacterID;
            });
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
        /// Each read builds a new stream that is true only when the character is new and not in an
        /// organization. Because InOrganization always yields false here, the result equals the
        /// character's IsNew value at the time of the read.
        /// </summary>
        public IObservable<bool> IsNew =>
            new BoolReactiveProperty(_character.IsNew)
                .CombineLatest(InOrganization, (b1, b2) => b1 && !b2);

        public bool IsTouchable { get; }

        public ICharacterParametersViewModel CharacterParameters => null;

        /// <summary>
        /// These getters create a new property on every access, so each caller gets its own fixed
        /// value rather than shared state.
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsLockProperty => new ReactiveProperty<bool>(false);

        public IReadOnlyReactiveProperty<bool> IsGrayOuted => new ReactiveProperty<bool>(false);

        public IReadOnlyReactiveProperty<int> TapNumber => new ReactiveProperty<int>(0);

        /// <summary>
        /// 選択中か
        /// </summary>
        public IObservable<bool> IsSelected => _isSelected;

        /// <summary>
        /// 編成済みか
        /// </summary>
        public IObservable<bool> InOrganization => new ReactiveProperty<bool>(false);

        public IObservable<CharacterSortType> SortOrder => _sortOrder;

        /// <summary>
        /// Emits the stored Character rather than this view model, so subscribers act on the domain
        /// object directly.
        /// </summary>
        public void OnClickEvent()
        {
            _pressSubject.OnNext(_character);
        }

        public void OnLongPressEvent()
        {
            // Initialize is called before Transition, so the transition already holds the group ID
            // when it starts.
            LibraryCharacterDetailTransition transition =
                PopupController.Instance.GetTransition<LibraryCharacterDetailTransition>();
            transition.Initialize(_character.Group.GroupID);
            TransitionController.Instance.Transition(transition);
        }

        public IObservable<Character> ClickedCharacterAsObservable() => _pressSubject;
        public int AcquitionNumber => 1;

        /// <summary>
        /// Like CharacterType, the element is taken from the character's group rather than from the
        /// character itself.
        /// </summary>
        public BattleStage.Scripts.Domain.BattleUnit.Element Element => _character.Group.Element;
    }
}
