/*
 * Wraps one received chat message from another user for display. The constructor copies the
 * message's type, thumbnails, name, text, stamp ID and sender ID into read-only properties, while
 * the elapsed time is read from the message on each access. Click handlers either raise subjects
 * that the view subscribes to (show or hide the user button group, start a private chat) or
 * navigate straight to that user's profile page.
 */
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    public class ChatInformationOpponentViewModel : IChatInformationOpponentViewModel
    {
        public ChatMessageType MessageType { get; }
        public string BattleCharacterResourceID { get; }
        public string GeneralThumbnail { get; }
        public string UserName { get; }
        public string Message { get; }
        public int StampID { get; }
        /// <summary>
        /// Read through the stored message on every access rather than copied, so it reflects
        /// whatever the message reports when the view asks.
        /// </summary>
        public string ElapsedTimeText => _message.ElapsedTimeText;

        public IObservable<Unit> IsDisplayOtherUserGroupObservable => _isDisplayOtherUserGroupSubject;

        public IObservable<int> OnClickPersonalChatStartObservable => _onClickPersonalChatStartSubject;

        public IObservable<string> ChatPersonalNameChangeObservable => _chatPersonalNameChangeObservable;

        public IObservable<Unit> HideOtherUserButtonGroupObservable => _hideOtherUserButtonGroupSubject;

        /// <summary>
        /// Sender's game user ID, passed both to the profile page and to private-chat subscribers.
        /// </summary>
        private readonly int _friendGameUserID;

        private readonly Subject<Unit> _isDisplayOtherUserGroupSubject = new Subject<Unit>();

        private readonly Subject<int> _onClickPersonalChatStartSubject = new Subject<int>();

        private readonly Subject<string> _chatPersonalNameChangeObservable = new Subject<string>();

        private readonly Subject<Unit> _hideOtherUserButtonGroupSubject = new Subject<Unit>();

        public ChatInformationOpponentViewModel(ChatMessage message)
        {
            _message = message;
            MessageType = message.ChatMessageType;
            BattleCharacterResourceID = message.BattleCharacterThumbnail;
            GeneralThumbnail = message.GeneralThumbnail;
            UserName = message.UserName;
            Message = message.ChatText;
            StampID = message.StampID;
            _friendGameUserID = message.GameUserID;
        }
        
        private ChatMessage _message { get; }

        public void OnClickUserThumbnail()
        {
            _isDisplayOtherUserGroupSubject.OnNext(Unit.Default);
        }

        public void OnClickPlayerPageButton()
        {
            var transition = PopupController.Instance.GetTransition<OtherUserInformationTransition>();
            // The popups are closed first. Only once that coroutine finishes does the subscription
            // set the target user, record the current page as the page to return to, and start the
            // transition.
            PopupController.Instance.CloseToSelectedPageQuickly(transition, true)
                .ToObservable()
                .Subscribe(_ =>
                {
                    transition.SetOtherGameUserID(new ID(_friendGameUserID), BattlePvpAfterTransitionType.Chat);
                    OtherUserInformationTransition.AfterPageTransition = SingletonMonoBehaviour<PageRouter>.Instance.CurrentPageTransition;
                    SingletonMonoBehaviour<TransitionController>.Instance
                        .Transition(transition);
                });
        }

        public void OnClickPrivateChatButton()
        {            
            // Subjects deliver synchronously in call order, so name subscribers run before the
            // private-chat start is signalled with the sender ID.
            _chatPersonalNameChangeObservable.OnNext(UserName);
            _onClickPersonalChatStartSubject.OnNext(_friendGameUserID);
        }

        public void HideOtherUserButtonGroup()
        {
            _hideOtherUserButtonGroupSubject.OnNext(Unit.Default);
        }
    }
}
