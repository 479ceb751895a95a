/*
 * Story card that adds a background, an unlocked flag and a title.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Parts
{
    public interface ILockableStoryCardViewModel : ICardViewModel
    {
        IImageViewModel Background { get; }
        bool IsUnlocked { get; }
        string Title { get; }
    }
}
