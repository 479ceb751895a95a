/*
 * Holds the data behind the chat room list, in one of two modes fixed at construction. In list
 * mode it wraps existing chat rooms and can later merge updates into them. In select mode it
 * builds pick-a-partner entries from friends or guild members, newest login first. At most one of
 * the two lists is filled; the other stays null.
 */
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.MyData;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    public class SlideListChatList1W4HViewModel : ISlideListChatList1W4HViewModel
    {
        /// <summary>申請済フレンドリスト用チャットリストViewModelリスト</summary>
        public List<IChatListPartsViewModel> ChatListPartsViewModelList { get; private set; }

        /// <summary>選択形式用チャットリストViewModelリスト</summary>
        public List<IChatSelectInformationViewModel> ChatSelectInformationViewModelList { get; }

        private readonly Subject<Unit> _updateChatListPartsSubject = new Subject<Unit>();

        public SlideListChatList1W4HViewModel(List<ChatList> chatList, bool isChatPartsTypeSelect = false)
        {
            IsChatPartsTypeSelect = isChatPartsTypeSelect;
            if (IsChatPartsTypeSelect) return;

            ChatListPartsViewModelList = chatList.Select(chat => new ChatListPartsViewModel(chat)).Cast<IChatListPartsViewModel>().ToList();
        }

        public SlideListChatList1W4HViewModel(List<Friend> friendList, bool isChatPartsTypeSelect = true)
        {
            IsChatPartsTypeSelect = isChatPartsTypeSelect;
            if (IsChatPartsTypeSelect)
            {
                ChatSelectInformationViewModelList = friendList.OrderByDescending(friend => friend.GameUser.LastLoginAt).Select(friend => new ChatSelectInformationViewModel(ChatListPartsType.USER, friend)).Cast<IChatSelectInformationViewModel>().ToList();
            }
        }

        public SlideListChatList1W4HViewModel(IGuildMembers guildMembers, bool isChatPartsTypeSelect = true)
        {
            IsChatPartsTypeSelect = isChatPartsTypeSelect;
            if (IsChatPartsTypeSelect)
            {
                // The local player is filtered out by game user ID before sorting by last login
                // time, newest first.
                ChatSelectInformationViewModelList = guildMembers.AsEnumerable().Where(member => MyData.GameUser.ID.Value != member.GameUserID.Value).OrderByDescending(member => member.LastLoginTime).Select(member => new ChatSelectInformationViewModel(ChatListPartsType.GUILD, member)).Cast<IChatSelectInformationViewModel>().ToList();
            }
        }

        public bool IsChatPartsTypeSelect { get; }

        public IObservable<Unit> UpdateChatListPartsObservale => _updateChatListPartsSubject;

        /// <summary>チャットリストViewModelリストを更新</summary>
        public void UpdateChatListParts(List<ChatList> chatList)
        {
            // In select mode the method does nothing and raises no notification.
            if (IsChatPartsTypeSelect) return;

            chatList.ForEach(chat =>
            {
                IChatListPartsViewModel model = null;
                // The scan keeps the last entry matching both room ID and parts type, so one
                // existing entry is removed per incoming chat.
                foreach (var viewModel in ChatListPartsViewModelList)
                {
                    if (viewModel.RoomID == chat.RoomID && viewModel.ChatPartsType == chat.ChatListPartsType)
                    {
                        model = viewModel;
                    }
                }

                if (model != null)
                {
                    ChatListPartsViewModelList.Remove(model);
                }
            });
            // Each update is inserted at index 0 in turn, so updates [A, B] end up as B, A ahead
            // of the untouched older entries.
            chatList.ForEach(chat => ChatListPartsViewModelList.Insert(0, new ChatListPartsViewModel(chat)));
            // Subscribers are notified once, after all removals and insertions.
            _updateChatListPartsSubject.OnNext(Unit.Default);
        }
    }
}
