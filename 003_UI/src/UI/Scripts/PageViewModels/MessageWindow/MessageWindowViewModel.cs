/*
 * Builds the pages of a message group, one per message in order, and copies the group's Id and
 * Time.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MessageWindow;
using UI.Scripts.Interfaces.MessageWindow;

namespace UI.Scripts.PageViewModels.MessageWindow
{
    public class MessageWindowViewModel : IMessageWindowViewModel
    {
        public MessageWindowViewModel(MessageGroup messageGroup)
        {
            Id = messageGroup.Id;
            // All three slots share message.Flip, so one flag mirrors left, right and center
            // alike. The cast to the interface lets ToList produce the List type that the property
            // needs.
            PageViewModelList = messageGroup.Messages.Select(message =>
                (IMessageWindowPageViewModel) new MessageWindowPageViewModel(
                    baseViewModel: new MessageWindowBaseViewModel(
                        messageBody: message.Content,
                        characterName: message.CharacterName,
                        voiceResourceId: message.VoiceResourceId
                    ),
                    leftCharacterViewModel: new MessageWindowCharacterViewModel(
                        characterImageID: message.LeftCharacterResourceId,
                        horizontalFlip: message.Flip
                    ),
                    rightCharacterViewModel: new MessageWindowCharacterViewModel(
                        characterImageID: message.RightCharacterResourceId,
                        horizontalFlip: message.Flip
                    ),
                    centerCharacterViewModel: new MessageWindowCharacterViewModel(
                        characterImageID: message.CenterCharacterResourceId,
                        horizontalFlip: message.Flip
                    )
                    )
            ).ToList();
            // The group's Time is exposed through PubicationTime.
            PubicationTime = messageGroup.Time;
        }

        public uint Id { get; private set; }
        public PublicationTime PubicationTime { get; private set; }
        public List<IMessageWindowPageViewModel> PageViewModelList { get; private set; }
    }
}
