/*
 * View model for a character thumbnail plate. It holds the character, its selection state and its
 * party composition order, and it exposes the thumbnail and parameter view models supplied by the
 * caller. A tap plays a sound and signals subscribers. A long press plays a different sound and
 * opens the character detail popup.
 */
using UI.Scripts.Interfaces.Character.Common;
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Sound;
using UnityEngine;
using UniRx;

namespace UI.Scripts.Parts.Character {
	public class CommonThumbnailCharacterStatusViewModel : ICommonThumbnailCharacterStatusViewModel {

		public Program.Scripts.Domains.Character.Character _character;
        /// <summary>
        /// Exposed writable through CompositionOrder. Writes to it change IsDisplayNumber, which
        /// always reads the current value.
        /// </summary>
        private readonly IReactiveProperty<PartyCompositionOrder> _compositionOrder;
			
		private readonly ReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);

		private readonly Subject<Unit> _onClickOnCharacterSubject = new Subject<Unit>();

        public CommonThumbnailCharacterStatusViewModel(
			Program.Scripts.Domains.Character.Character character,
			bool isSelect,
			PartyCompositionOrder partyCompositionOrder,
			ICommonCharacterThumbnailViewModel characterThumbnailViewModel,
			ICharacterParametersViewModel characterParametersViewModel
			)
		{
            _compositionOrder = new ReactiveProperty<PartyCompositionOrder>(partyCompositionOrder);
			_character = character;
			// Set only here, so IsSelected gives new subscribers this value and nothing later.
			_isSelected.Value = isSelect;

			CharacterThumbnailViewModel = characterThumbnailViewModel;
			CharacterParametersViewModel = characterParametersViewModel;
		}

		public string Name => _character.Name;

	    /// <summary>
	    /// A None order means the plate is not in the party order and shows no number.
	    /// </summary>
	    public bool IsDisplayNumber => _compositionOrder.Value != PartyCompositionOrder.None;

		public ICommonCharacterThumbnailViewModel CharacterThumbnailViewModel { get; private set; }
      
		public ICharacterParametersViewModel CharacterParametersViewModel { get; private set; }

		public void OnClickPlate()
		{
			SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
			// A Subject does not replay, so taps made before anyone subscribes are lost.
			_onClickOnCharacterSubject.OnNext(Unit.Default);
		}

	    public IObservable<bool> IsSelected => _isSelected.AsObservable();

	    public IObservable<Unit> OnClickOnCharacterSubject => _onClickOnCharacterSubject.AsObservable();
	       
        public IReactiveProperty<PartyCompositionOrder> CompositionOrder => _compositionOrder;

        public void OnLongPressPlate()
        {
	        SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);
            
            CharacterDetailATransition characterDetailATransition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
            // If the popup controller has no such transition, only the sound plays.
            if (characterDetailATransition != null)
            {
                // Passes the character's unique ID and lock flag to the popup before the
                // transition starts.
                characterDetailATransition.Bind(_character.UniqueID, _character.UserSettings.IsLock,false);
	            SingletonMonoBehaviour<TransitionController>.Instance.Transition(characterDetailATransition);
            }
        }
	}
}
