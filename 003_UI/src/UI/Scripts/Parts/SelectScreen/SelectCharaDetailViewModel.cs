/*
 * Turns one shared character subject into separate display streams for the detail view. Each
 * stream projects one field of the current character. Null characters are filtered out before any
 * projection. OnClickInformation reads the subject's current value and opens the library detail
 * popup for that character's group.
 */
using System;
using UniRx;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.Route;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.UIEnum;
using UI.Scripts.PageTransitions;

namespace UI.Scripts.Parts.SelectScreen
{
    using Character = Program.Scripts.Domains.Character.Character;
    public class SelectCharaDetailViewModel : ISelectCharaDetailViewModel
    {
        /// <summary>
        /// Kept so that OnClickInformation can read the current character on demand rather than
        /// through a subscription.
        /// </summary>
        private readonly BehaviorSubject<Character> _characterStream;

        public IObservable<string> Name { get; }
        public IObservable<string> CrownName { get; }
        public IObservable<int> Level { get; }
        public IObservable<ManaType> Mana { get; }
        public IObservable<CharacterType> UnitType { get; }
        public IObservable<int> Grade { get; }
        public IObservable<string> ResourceID { get; }
        public IObservable<int> AcquisitionNumber { get; }
        public IObservable<Unit> OnSelectedAsObservable { get; }

        public SelectCharaDetailViewModel(BehaviorSubject<Character> characterStream)
        {
            _characterStream = characterStream;
            // A BehaviorSubject replays its current value to each new subscriber, so it can emit
            // null when nothing is selected. The filter stops the projections from dereferencing
            // null, and the view keeps its last values.
            var updater = characterStream.Where(character => character != null);

            // Emits a Unit each time a non-null character arrives, for callers that only need to
            // know a selection happened.
            this.OnSelectedAsObservable = updater.AsUnitObservable();

            this.Name = updater.Select(character => character.Name);

            this.CrownName = updater.Select(character => character.Group.Flavor.Eponym.Value);

            this.Level = updater.Select(character => character.Strength.Level);

            this.Mana = updater.Select(character => ManaTypeFactory.Cast(character.Group.Element));

            this.UnitType = updater.Select(character => character.Group.CharacterType);

            this.Grade = updater.Select(character => character.Spec.Grade.Value);

            this.ResourceID = updater.Select(character => character.ResourceID.Value);

            // Always 1, whatever the character, so the view shows "×1".
            this.AcquisitionNumber = updater.Select(character => 1);
        }

        public void OnClickInformation()
        {
            // If no character is selected, a click does nothing.
            if (_characterStream.Value != null)
            {
                LibraryCharacterDetailTransition transition = PopupController.Instance.GetTransition<LibraryCharacterDetailTransition>();
                // The popup is keyed by the character's group ID, not by the individual character.
                transition.Initialize(_characterStream.Value.Group.GroupID);
                TransitionController.Instance.Transition(transition);
            }
        }
    }
}
