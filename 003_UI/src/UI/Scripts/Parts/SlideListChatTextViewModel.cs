/*
 * Builds the view models for one chat row from a ChatMessage: an opponent view model, a player
 * view model and the message's ChatUserType. The opponent view model's personal-chat-start and
 * name-change streams are relayed through this object's own subjects. The list therefore
 * subscribes here instead of reaching into the child.
 */
using System;
using Program.Scripts.Domains.Chat;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    public class SlideListChatTextViewModel : ISlideListChatTextViewModel
    {
        public ChatUserType ChatUserType { get; }
        public IChatInformationOpponentViewModel ChatInformationOpponentViewModel { get; }
        public IChatInformationPlayerViewModel ChatInformationPlayerViewModel { get; }
        public IObservable<int> OnClickPersonalChatStartObservable => _onClickPersonalChatStartSubject;
        public IObservable<String> ChatPersonalNameChangeObservable => _chatPersonalNameChangeObservable;
        private readonly Subject<int> _onClickPersonalChatStartSubject;
        private readonly Subject<string> _chatPersonalNameChangeObservable;

        public SlideListChatTextViewModel(ChatMessage message)
        {
            _onClickPersonalChatStartSubject = new Subject<int>();
            _chatPersonalNameChangeObservable = new Subject<string>();
            ChatUserType = message.ChatUserType;
            ChatInformationOpponentViewModel = new ChatInformationOpponentViewModel(message);
            // Only OnNext values are forwarded, and each room number or name passes on unchanged.
            ChatInformationOpponentViewModel.OnClickPersonalChatStartObservable.Subscribe(_onClickPersonalChatStartSubject.OnNext);
            ChatInformationOpponentViewModel.ChatPersonalNameChangeObservable.Subscribe(_chatPersonalNameChangeObservable.OnNext);
            ChatInformationPlayerViewModel = new ChatInformationPlayerViewModel(message);
        }
    }
}
