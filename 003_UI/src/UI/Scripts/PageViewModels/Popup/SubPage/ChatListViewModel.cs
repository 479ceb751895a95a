/*
 * Holds the personal and guild chat message lists shown in a chat popup, with each message wrapped
 * as a slide-list item. When their components exist, the constructor subscribes to the live
 * personal and guild message streams; it inserts each new message at index 0, trims the list and
 * re-emits it. Dirty flags track whether a read call is due, so ReadPersonalChat and ReadGuildChat
 * reach the server only on first use or after new messages. UpdatePersonalChatMessage switches to
 * another user's room by running LoadPersonalChatAsync, then marks that room read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Chat;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class ChatListViewModel : IChatListViewModel
    {
        private readonly Subject<List<ISlideListChatTextViewModel>> _addPersonalMessageSubject = new Subject<List<ISlideListChatTextViewModel>>();

        private readonly Subject<List<ISlideListChatTextViewModel>> _addGuildMessageSubject = new Subject<List<ISlideListChatTextViewModel>>();

        private readonly Subject<Unit> _loadPersonalChatAsyncAsObservable = new Subject<Unit>();

        /// <summary>
        /// This cap is applied on each live message. A list already holding 50 loses its last entry
        /// before the new one is inserted, so it stays at 50, while a shorter list simply grows by
        /// one.
        /// </summary>
        private const int MAXIMUM_MESSAGE_CHAT_COUNT_DISPLAY = 50;

        private const string PERSONAL_CHAT_ROOM_ID_KEY = "PersonalChatRoomID";

        private int _personalChatStartID;
        /// <summary>
        /// Both flags start true so that the first read call reaches the server, and each live
        /// message sets its flag again.
        /// </summary>
        private bool _personalChatReadDirty;
        private bool _guildChatReadDirty;

        public ChatListViewModel(
            ChatListPartsType type,
            List<ChatMessage> personalMessageList,
            List<ChatMessage> guildMessageList,
            string opponentName,
            bool hasUnreadGuildChat,
            bool hasUnreadPersonalChat)
        {
            _personalChatReadDirty = true;
            _guildChatReadDirty = true;

            HasUnreadGuildChat = hasUnreadGuildChat;
            HasUnreadPersonalChat = hasUnreadPersonalChat;
            ChatType = type;

            var userChatTitleName = opponentName;

            // The guild tab title falls back to an empty string when there is no guild data.
            var guildChatTitle = (MyData.Guild == null) ? string.Empty : MyData.Guild.Name;

            TabInfomationViewModel = new TabInformationViewModel(ChatType, userChatTitleName, guildChatTitle);

            // A null list is treated as empty, which gives a zero count and no items.
            personalMessageList = personalMessageList ?? new List<ChatMessage>();

            SlideListUserChatTextViewModelList = personalMessageList
                .Select(message => new SlideListChatTextViewModel(message))
                .Cast<ISlideListChatTextViewModel>()
                .ToList();

            UserChatListCount = personalMessageList.Count;

            guildMessageList = guildMessageList ?? new List<ChatMessage>();

            SlideListGuildChatTextViewModelList = guildMessageList
                .Select(message => new SlideListChatTextViewModel(message))
                .Cast<ISlideListChatTextViewModel>()
                .ToList();

            GuildChatListCount = guildMessageList.Count;

            var personalMessageComponent = ChatPersonalMessageComponent.Instance;
            if (personalMessageComponent != null)
            {
                personalMessageComponent.AddChatMessageAsObservable.Subscribe(message =>
                {
                    _personalChatReadDirty = true;

                    // UserChatListCount is not changed here; it keeps the value from construction
                    // or from the last room load.
                    var userChatListIndex = SlideListUserChatTextViewModelList.Count;

                    if (SlideListUserChatTextViewModelList.Count >= MAXIMUM_MESSAGE_CHAT_COUNT_DISPLAY)
                    {
                        SlideListUserChatTextViewModelList.RemoveAt(userChatListIndex - 1);
                    }

                    SlideListUserChatTextViewModelList.Insert(0, new SlideListChatTextViewModel(message));
                    
                    // Subscribers receive the same list instance that the property exposes.
                    _addPersonalMessageSubject.OnNext(SlideListUserChatTextViewModelList);
                });
            }

            var guildMessageComponent = ChatGuildMessageComponent.Instance;
            if (guildMessageComponent != null)
            {
                guildMessageComponent.AddGuildMessageObservable.Subscribe(message =>
                {
                    _guildChatReadDirty = true;

                    var chatListIndex = SlideListGuildChatTextViewModelList.Count;

                    if (chatListIndex >= MAXIMUM_MESSAGE_CHAT_COUNT_DISPLAY)
                    {
                        SlideListGuildChatTextViewModelList.RemoveAt(chatListIndex - 1);
                    }

                    SlideListGuildChatTextViewModelList.Insert(0, new SlideListChatTextViewModel(message));
                    
                    _addGuildMessageSubject.OnNext(SlideListGuildChatTextViewModelList);
                });
            }
        }

        public ChatListPartsType ChatType { get; }

        public ITabInformationViewModel TabInfomationViewModel { get; }

        public int UserChatListCount { get; private set; }
        public int GuildChatListCount { get; private set; }

        public List<ISlideListChatTextViewModel> SlideListUserChatTextViewModelList { get; private set; }
        public List<ISlideListChatTextViewModel> SlideListGuildChatTextViewModelList { get; private set; }

        public bool HasUnreadGuildChat { get; private set; }
        public bool HasUnreadPersonalChat { get; private set; }

        public IObservable<List<ISlideListChatTextViewModel>> AddPersonalMessageAsObservable
        {
            get { return _addPersonalMessageSubject; }
        }

        public IObservable<List<ISlideListChatTextViewModel>> AddGuildMessageAsObservable
        {
            get { return _addGuildMessageSubject; }
        }
       

        public IObservable<Unit> LoadPersonalChatAsyncAsObservable
        {
            get { return _loadPersonalChatAsyncAsObservable; }
        }

        public IObservable<Unit> ReadPersonalChat()
        {
            var personalChatRoomID = ChatComponent.Instance.GetPersonalRoomID();
            // Returns a completed unit stream without a server call when nothing has arrived since
            // the last read or when no personal room is set (room ID 0).
            if (!_personalChatReadDirty || personalChatRoomID == 0)
            {
                return Observable.ReturnUnit();
            }

            // The flag is cleared before the request, so after a failed read the next call does
            // nothing until another message arrives.
            _personalChatReadDirty = false;
            return ChatComponent.Instance.ReadPersonalChatLog(personalChatRoomID, 0);
        }

        public IObservable<Unit> ReadGuildChat()
        {
            if (!_guildChatReadDirty)
            {
                return Observable.ReturnUnit();
            }

            _guildChatReadDirty = false;
            return ChatComponent.Instance.ReadGuildChatLog(0);
        }

        public IObservable<Unit> UpdatePersonalChatMessage(int gameUserID)
        {
            // Stores the target user ID that LoadPersonalChatAsync resolves to a room; the read
            // runs only after that coroutine completes.
            _personalChatStartID = gameUserID;
            return Observable.FromCoroutine(LoadPersonalChatAsync)
                .SelectMany(_ => ReadPersonalChat()).AsUnitObservable();
        }

        /// <summary>
        /// The order matters: the current room is left before its ID is replaced, the new ID is
        /// stored before joining, and the log is then fetched for that room. On each error path the
        /// loading display ends before the error is rethrown. On success it ends after the load
        /// notification.
        /// </summary>
        private IEnumerator LoadPersonalChatAsync()
        {
            var loadObject = PageTransitions.LoadingShortTransition.StartLoading();

            // Leave chat room
            var personalMessageComponent = ChatPersonalMessageComponent.Instance;
            if (personalMessageComponent != null)
            {
                personalMessageComponent.Leave(ChatComponent.Instance.GetPersonalRoomID());
            }

            // Get chat room partner user ID
            var roomIdOperation = ChatComponent.Instance.GetPersonalRoomID(_personalChatStartID).ToYieldInstruction(false);
            // Passing false to ToYieldInstruction keeps errors from throwing at the yield, so
            // HasError can be checked and the loading display ended first.
            yield return roomIdOperation;
            if (roomIdOperation.HasError)
            {
                PageTransitions.LoadingShortTransition.EndLoading(loadObject);
                throw roomIdOperation.Error;
            }

            var joinRoomId = roomIdOperation.Result;
            ChatComponent.Instance.SetPersonalRoomID(joinRoomId);

            // Join next room
            var roomID = joinRoomId;
            if (personalMessageComponent != null)
            {
                personalMessageComponent.Join(roomID);
            }

            // Load chatLog
            var personalMessageLogOperation = ChatComponent.Instance.GetPersonalChatLog(roomID, 0).ToYieldInstruction(false);
            yield return personalMessageLogOperation;
            if (personalMessageLogOperation.HasError)
            {
                PageTransitions.LoadingShortTransition.EndLoading(loadObject);
                throw personalMessageLogOperation.Error;
            }
            var chatLog = new List<ChatMessage>(personalMessageLogOperation.Result.ToArray());

            chatLog = chatLog ?? new List<ChatMessage>();

            SlideListUserChatTextViewModelList = chatLog
                .Select(message => new SlideListChatTextViewModel(message))
                .Cast<ISlideListChatTextViewModel>()
                .ToList();

            UserChatListCount = chatLog.Count;

            // Waits one frame before telling LoadPersonalChatAsyncAsObservable subscribers about
            // the rebuilt list.
            yield return null;

            _loadPersonalChatAsyncAsObservable.OnNext(Unit.Default);

            PageTransitions.LoadingShortTransition.EndLoading(loadObject);
        }
    }
}
