/*
 * One chat list row: its parts type, message and room IDs, thumbnail and guild icon IDs, display
 * texts and read state. OnClickAsObservable emits a row of this same type, so a single subscriber
 * can tell rows apart, and OnClickChatPartsEvent is the click entry point.
 */
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface IChatListPartsViewModel
    {
        ChatListPartsType ChatPartsType { get; }

        int ChatPersonalMessageID { get; }

        int ChatGuildMessageID { get; }

        int RoomID { get; }

        string BattleCharacterThumbnailID { get; }

        string GeneralThumbnailID { get; }

        string CommonGuildIconID { get; }

        /// <summary>
        /// ユーザーネーム取得
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; }

        int GuildIconID { get; }

        string GuildIconResourceID { get; }
        string GuildName { get; }
        string DisplayChatText { get; }
        string ChatElapsedTimeText { get; }
        bool IsRead { get; }

        IObservable<IChatListPartsViewModel> OnClickAsObservable();

        void OnClickChatPartsEvent();
    }
}
