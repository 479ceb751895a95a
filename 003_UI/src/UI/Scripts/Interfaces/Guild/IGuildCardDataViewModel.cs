/*
 * Guild information extended with a GuildPost for the card.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildCardDataViewModel : IGuildInformationViewModel
    {
        GuildPost Post { get; }
    }
}
