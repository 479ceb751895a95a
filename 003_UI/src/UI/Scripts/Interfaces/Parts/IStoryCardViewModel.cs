/*
 * Story card: background, title, subtitle, and new and cleared icons. Card and CardType repeat the
 * ICardViewModel members and hide them, as in the quest card.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IStoryCardViewModel : ICardViewModel
    {
        IImageViewModel Background { get; }
        string Title { get; }
        string SubTitle { get; }
        IButtonViewModel Card { get; }
        CardType CardType { get; }
        IImageViewModel NewIcon { get; } 
        IImageViewModel ClearedIcon { get; }
    }
}
