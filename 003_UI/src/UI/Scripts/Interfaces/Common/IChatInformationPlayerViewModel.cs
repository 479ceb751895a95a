/*
 * Declares the data for a player chat row, with no click handlers or observables, unlike
 * IChatInformationOpponentViewModel.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Common
{
    public interface IChatInformationPlayerViewModel
    {
        ChatMessageType ChatMessageType { get; }
        string BattleCharacterResourceID { get; }
        string GeneralThumbnailID { get; }
        string UserName { get; }
        string ChatText { get; }
        int StampID { get; }
        string ElapsedTimeText { get; }
    }

}
