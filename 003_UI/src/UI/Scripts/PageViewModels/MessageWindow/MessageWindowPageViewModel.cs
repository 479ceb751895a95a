/*
 * Groups one message window page: the base text view model and the left, right and center
 * character slots, with helpers that report whether each slot holds a character.
 */
using UI.Scripts.Interfaces.MessageWindow;

namespace UI.Scripts.PageViewModels.MessageWindow
{
    public class MessageWindowPageViewModel : IMessageWindowPageViewModel
    {
        public MessageWindowPageViewModel(
            IMessageWindowBaseViewModel baseViewModel,
            IMessageWindowCharacterViewModel leftCharacterViewModel,
            IMessageWindowCharacterViewModel rightCharacterViewModel,
            IMessageWindowCharacterViewModel centerCharacterViewModel
            )
        {
            BaseViewModel = baseViewModel;
            LeftCharacterViewModel = leftCharacterViewModel;
            RightCharacterViewModel = rightCharacterViewModel;
            CenterCharacterViewModel = centerCharacterViewModel;
        }

        public IMessageWindowBaseViewModel BaseViewModel { get; private set; }
        public IMessageWindowCharacterViewModel LeftCharacterViewModel { get; private set; }
        public IMessageWindowCharacterViewModel RightCharacterViewModel { get; private set; }
        public IMessageWindowCharacterViewModel CenterCharacterViewModel { get; private set; }

        /// <summary>
        /// Each Has method delegates to its slot's HasCharacter, so all three slots must be
        /// non-null. Both message window view models in this code create all three slots for every
        /// page.
        /// </summary>
        public bool HasLeftCharacter()
        {
            return LeftCharacterViewModel.HasCharacter();
        }

        public bool HasRightCharacter()
        {
            return RightCharacterViewModel.HasCharacter();
        }
        public bool HasCenterCharacter()
        {
            return CenterCharacterViewModel.HasCharacter();
        }

    }
}
