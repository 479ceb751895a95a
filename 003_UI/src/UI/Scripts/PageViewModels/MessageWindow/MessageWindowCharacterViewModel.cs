/*
 * Describes one character slot of a message window page: its image ID and whether to flip it
 * horizontally.
 */
using UI.Scripts.Interfaces.MessageWindow;

namespace UI.Scripts.PageViewModels.MessageWindow
{
    public class MessageWindowCharacterViewModel : IMessageWindowCharacterViewModel
    {
        public MessageWindowCharacterViewModel(string characterImageID, bool horizontalFlip)
        {
            CharacterImageID = characterImageID;
            HorizontalFlip = horizontalFlip;
        }
        
        public string CharacterImageID { get; private set; }
        public bool HorizontalFlip { get; private set; }

        /// <summary>
        /// A slot counts as empty only when its ID equals string.Empty. MessageWindowPageViewModel
        /// asks this of each slot.
        /// </summary>
        public bool HasCharacter()
        {
            return CharacterImageID != string.Empty;
        }

        /// <summary>
        /// Two slots match when both the ID and the flip flag are equal; other must be non-null.
        /// </summary>
        public bool Equals(IMessageWindowCharacterViewModel other)
        {
            return CharacterImageID == other.CharacterImageID && HorizontalFlip == other.HorizontalFlip;
        }
    }
}
