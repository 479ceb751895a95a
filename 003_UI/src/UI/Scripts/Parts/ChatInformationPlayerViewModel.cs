/*
 * Holds one chat message sent by the local player for display, copying the message's type,
 * thumbnails, name, text and stamp ID at construction; unlike the opponent version it has no click
 * actions.
 */
using Program.Scripts.Domains.Chat;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Parts
{
    public class ChatInformationPlayerViewModel : IChatInformationPlayerViewModel
    {
        public ChatInformationPlayerViewModel(ChatMessage message)
        {
            _message = message;
            ChatMessageType = message.ChatMessageType;
            BattleCharacterResourceID = message.BattleCharacterThumbnail;
            GeneralThumbnailID = message.GeneralThumbnail;
            UserName = message.UserName;
            ChatText = message.ChatText;
            StampID = message.StampID;
        }

        public ChatMessageType ChatMessageType { get; }
        public string BattleCharacterResourceID { get; }
        public string GeneralThumbnailID { get; }
        public string UserName { get; }
        public string ChatText { get;}
        public int StampID { get; }
        /// <summary>
        /// Read from the stored message on each access, so it is not fixed at construction.
        /// </summary>
        public string ElapsedTimeText => _message.ElapsedTimeText;
        
        private ChatMessage _message;
    }
}
