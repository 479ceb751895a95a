using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Chat;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.View;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    /// <summary>
    /// Loads the personal and guild chat logs plus unread flags for the chat list sub-page. One of
    /// the Bind overloads sets which personal room, if any, to switch to before loading.
    /// </summary>
    public class ChatListTransition : CommonSubPageTransition
    {
        // The log is read from its newest message.
        private const int LATEST_OFFSET_ID = 0;

        ChatListPartsType _chatType;
        Program.Scripts.Domains.GameUser.ID _friendGameUserID;
        int _personalChatRoomID = 0;
        List<ChatMessage> _personalChatLog;
        List<ChatMessage> _guildChatLog;
        bool _hasUnreadGuildChat;
        bool _hasUnreadPersonalChat;

        public override IEnumerator LoadAsync()
        {
            var roomID = 0;
            var personalMessageComponent = default(ChatPersonalMessageComponent);
            // A positive room ID means the caller picked a room directly. The socket leaves the
            // current room before the stored ID is replaced, so it never stays joined to the old
            // one.
            if (_personalChatRoomID > 0)
            {
                // 参照するパーソナルROOMを変更する場合
                roomID = ChatComponent.Instance.GetPersonalRoomID();
                personalMessageComponent = ChatPersonalMessageComponent.Instance;
                if (personalMessageComponent != null)
                {
                    personalMessageComponent.Leave(roomID);
                }

                ChatComponent.Instance.SetPersonalRoomID(_personalChatRoomID);
            }

            // A positive friend ID means the room has to be looked up from the friend. The Bind
            // overloads reset the friend ID to 0 when it isn't used, so this branch is skipped
            // then.
            if (_friendGameUserID != null && _friendGameUserID.Value > 0)
            {
                // 参照するフレンドユーザーを変更する場合
                roomID = ChatComponent.Instance.GetPersonalRoomID();
                personalMessageComponent = ChatPersonalMessageComponent.Instance;
                if (personalMessageComponent != null)
                {
                    personalMessageComponent.Leave(roomID);
                }
                
                // フレンドユーザーからパーソナルROOMを取得してくる場合
                var roomIdOperation = ChatComponent.Instance.GetPersonalRoomID(_friendGameUserID.Value)
                    .ToYieldInstruction();
                yield return roomIdOperation;
                
                // The room ID from the server is stored as the current personal room. Below, it is
                // read back through GetPersonalRoomID like every other path.
                var joinRoomId = roomIdOperation.Result;
                ChatComponent.Instance.SetPersonalRoomID(joinRoomId);
            }
            
            // ROOM設定したルームIDを取得する
            roomID = ChatComponent.Instance.GetPersonalRoomID();
            // Cleared first so that a missing room or a failed log fetch leaves an empty name, not
            // the one from an earlier load.
            opponentUserName = string.Empty;
            if (roomID > 0)
            {
                personalMessageComponent = ChatPersonalMessageComponent.Instance;
                if (personalMessageComponent != null)
                {
                    personalMessageComponent.Join(roomID);
                }

                // パーソナルチャット
                var personalMessageLogOperation = ChatComponent.Instance.GetPersonalChatLog(roomID, LATEST_OFFSET_ID).ToYieldInstruction();
                yield return personalMessageLogOperation;
                // If the log fetch fails, the stored room is reset to 0. The unread check below
                // then compares against room 0 as well.
                if (!personalMessageLogOperation.HasError)
                {
                    _personalChatLog = new List<ChatMessage>(personalMessageLogOperation.Result.ToArray());

                    // 相手のユーザー名
                    var opponentUserOperation = ChatComponent.Instance.GetOpponentUserDataByRoomID(roomID).ToYieldInstruction();
                    yield return opponentUserOperation;
                    var gameUser = opponentUserOperation.Result;
                    opponentUserName = gameUser.Name;
                }
                else
                {
                    // 見つからない場合はROOMを初期化する
                    ChatComponent.Instance.SetPersonalRoomID(0);
                    roomID = 0;
                }
            }
            
            // ギルドチャット
            _guildChatLog = new List<ChatMessage>();
            if (MyData.Guild != null && MyData.Guild.ID > 0)
            {
                var operation = ChatComponent.Instance.GetGuildChatLog(LATEST_OFFSET_ID).ToYieldInstruction();
                yield return operation;
                _guildChatLog = new List<ChatMessage>(operation.Result.ToArray());
            }
            
            // 未読チェック
            var unreadChatList = ChatComponent.Instance.GetUnreadChatList()
                .Do(list =>
                {
                    // Only unread messages in the room shown here count; unread messages in other
                    // personal rooms are ignored.
                    _hasUnreadPersonalChat = list.ChatList.Exists(chat =>
                        chat.ChatListPartsType == ChatListPartsType.USER && chat.RoomID == roomID);
                    _hasUnreadGuildChat = list.ChatList.Exists(chat =>
                        chat.ChatListPartsType == ChatListPartsType.GUILD );
                })
                .ToYieldInstruction();
            yield return unreadChatList;
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<ChatListView>();
            var viewModel = new ChatListViewModel(_chatType, _personalChatLog, _guildChatLog, opponentUserName, _hasUnreadGuildChat, _hasUnreadPersonalChat);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Set during LoadAsync and passed to the view model in BindLoadedModels.
        /// </summary>
        string opponentUserName;

        public void Bind(ChatListPartsType type)
        {
            _chatType = type;
            _personalChatRoomID = 0;
            _friendGameUserID = new Program.Scripts.Domains.GameUser.ID(0);
        }

        /// <summary>
        /// A guild type returns before touching the personal room or friend fields, so whatever
        /// earlier values they hold are kept for the next load.
        /// </summary>
        public void Bind(ChatListPartsType type, int roomID)
        {
            _chatType = type;
            if (_chatType == ChatListPartsType.GUILD)
            {
                return;
            }

            _personalChatRoomID = roomID;
            _friendGameUserID = new Program.Scripts.Domains.GameUser.ID(0);
        }

        public void Bind(ChatListPartsType type, Program.Scripts.Domains.GameUser.ID friendGameUserID)
        {
            _chatType = type;
            _personalChatRoomID = 0;
            _friendGameUserID = friendGameUserID;
        }
    }
}
