/*
 * Turns a list of domain messages into message window pages, one per message and in the same
 * order. Each page has a base view model for text, speaker and voice, plus three character slots.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.MessageWindow;
using UI.Scripts.Interfaces.MessageWindow;

namespace UI.Scripts.PageViewModels.MessageWindow
{
    public class GenericMessageWindowViewModel : IGenericMessageWindowViewModel
    {
        public GenericMessageWindowViewModel(List<Message> messages)
        {
            // An empty list gives an empty page list; a null list makes Select throw
            // ArgumentNullException.
            PageViewModelList = messages.Select(CreatePageViewModel).ToList();
        }

        public List<IMessageWindowPageViewModel> PageViewModelList { get; private set; }

        private IMessageWindowPageViewModel CreatePageViewModel(Message message)
        {
            // Each slot takes its own flip flag (FlipLeft, FlipRight or FlipCenter).
            // MessageWindowViewModel instead applies one Flip value to all three.
            return new MessageWindowPageViewModel(
                baseViewModel: new MessageWindowBaseViewModel(
                    messageBody: message.Content,
                    characterName: message.CharacterName,
                    voiceResourceId: message.VoiceResourceId
                ),
                leftCharacterViewModel: new MessageWindowCharacterViewModel(
                    characterImageID: message.LeftCharacterResourceId,
                    horizontalFlip: message.FlipLeft
                ),
                rightCharacterViewModel: new MessageWindowCharacterViewModel(
                    characterImageID: message.RightCharacterResourceId,
                    horizontalFlip: message.FlipRight
                ),
                centerCharacterViewModel: new MessageWindowCharacterViewModel(
                    characterImageID: message.CenterCharacterResourceId,
                    horizontalFlip: message.FlipCenter
                )
            );
        }
    }
}
