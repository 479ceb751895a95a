/*
 * Exposes one chat room entry to the list view. Every property reads straight from the wrapped
 * ChatList, so each value reflects that object at the moment it is read. Clicks on the entry are
 * reported through a stream.
 */
using Program.Scripts.Domains.Chat;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// One chat room row: who or which guild it is with, the last message and whether it is read.
    /// </summary>
    public class ChatListPartsViewModel : IChatListPartsViewModel
    {
        private readonly ChatList _chat;
        private readonly Subject<IChatListPartsViewModel> _onClick = new Subject<IChatListPartsViewModel>();

        public ChatListPartsViewModel(ChatList chat)
        {
            _chat = chat;
        }

        public ChatListPartsType ChatPartsType => _chat.ChatListPartsType;
        public int ChatPersonalMessageID => _chat.ChatPersonalMessageID;
        public int ChatGuildMessageID => _chat.ChatGuildMessageID;
        public int RoomID => _chat.RoomID;
        public string BattleCharacterThumbnailID => _chat.BattleCharacterThumbnailID;
        public string GeneralThumbnailID => _chat.GeneralThumbnailID;
        public string CommonGuildIconID => _chat.CommonGuildIconID;
        public string UserName => _chat.UserName;
        public int GuildIconID => _chat.GuildIconID;
        public string GuildIconResourceID => _chat.GuildIconResourceID;
        public string GuildName => _chat.GuildName;
        /// <summary>
        /// The display text is the chat's ChatText, passed through unchanged.
        /// </summary>
        public string DisplayChatText => _chat.ChatText;
        public string ChatElapsedTimeText => _chat.ChatElapsedTimeText;
        public bool IsRead => _chat.IsRead;

        public IObservable<IChatListPartsViewModel> OnClickAsObservable()
        {
            return _onClick;
        }

        public void OnClickChatPartsEvent()
        {
            // Emits this view model itself, so one handler subscribed to many rows can tell which
            // row was clicked.
            _onClick.OnNext(this);
        }
    }
}
