/*
 * Describes a story card that may be locked. The card type is always Story, the resource ID
 * becomes a visible background image, and the given click handler is exposed as Card.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class LockableStoryCardViewModel : ILockableStoryCardViewModel
    {
        public LockableStoryCardViewModel(string title, string resourceID, bool isUnlocked, IButtonViewModel clickHandler)
        {
            CardType = UIEnum.CardType.Story;
            Title = title;
            Background = new ImageViewModel(resourceID);
            IsUnlocked = isUnlocked;
            Card = clickHandler;
        }

        public UIEnum.CardType CardType { get; private set; }
        public IButtonViewModel Card { get; private set; }

        public IImageViewModel Background { get; private set; }
        public bool IsUnlocked { get; private set; }
        public string Title { get; private set; }
    }
}
