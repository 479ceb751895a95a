/*
 * Quest card: new and cleared icons, background, mana, achievement stars, title, and AP cost as a
 * string. Card and CardType repeat the ICardViewModel members and hide them. An implicit
 * implementation serves both, while an explicit one can return different values through each
 * interface.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IQuestCardViewModel : ICardViewModel
    {
        IImageViewModel NewIcon { get; }
        IImageViewModel ClearedIcon { get; }
        IImageViewModel Background { get; }
        IManaViewModel Mana { get; }
        IAchievementStarsViewModel AchievementStars { get; }
        string Title { get; }
        string APCost { get; }
        IButtonViewModel Card { get; }
        CardType CardType { get; }
    }
}
