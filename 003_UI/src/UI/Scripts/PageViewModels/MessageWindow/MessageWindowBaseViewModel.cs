/*
 * Holds the text, speaker name and voice resource ID for one message window page; the values are
 * set only in the constructor.
 */
using UI.Scripts.Interfaces.MessageWindow;

namespace UI.Scripts.PageViewModels.MessageWindow
{
    public class MessageWindowBaseViewModel : IMessageWindowBaseViewModel
    {
        public MessageWindowBaseViewModel(string messageBody, string characterName, string voiceResourceId)
        {
            MessageBody = messageBody;
            CharacterName = characterName;
            VoiceResourceId = voiceResourceId;
        }
        
        public string MessageBody { get; private set; }
        public string CharacterName { get; private set; }
        public string VoiceResourceId { get; private set; }
    }
}
