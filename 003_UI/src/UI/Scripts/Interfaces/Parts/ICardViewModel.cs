/*
 * A card: its CardType and the button the card acts as.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Parts
{
    public interface ICardViewModel
    {
        CardType CardType { get; }
        IButtonViewModel Card { get; }
    }
}
