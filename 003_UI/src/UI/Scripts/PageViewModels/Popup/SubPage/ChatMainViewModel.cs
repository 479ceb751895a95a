/*
 * Keeps the chat main list and the slide-list view model built from it. Update stores a list,
 * drops GUILD entries when the user has not joined a guild, and rebuilds the view model. Refresh
 * fetches a fresh list from ChatComponent behind a short loading display and passes it through
 * Update. Live lists from ChatIndexMessageComponent are appended to the stored list and handed to
 * the existing view model rather than rebuilding it.
 */
using System;
using Program.Scripts.Components.Chat;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class ChatMainViewModel : IChatMainViewModel
    {
        private ChatMainList _chatMainList;

        public ChatMainViewModel(ChatMainList chatMainList)
        {
            Update(chatMainList);
            var chatMainListComponent = ChatIndexMessageComponent.Instance;
            if (chatMainListComponent != null)
            {
                chatMainListComponent.ChatMainListObservable.Subscribe(UpdateChatMainList);
            }
        }

        public int ChatMainListCount => _chatMainList.ChatList.Count;

        public ISlideListChatList1W4HViewModel ChatList1W4HViewModel { get; private set; }

        public IChatMainViewModel Update(ChatMainList chatMainList)
        {
            _chatMainList = chatMainList;

            if (MyData.Guild.IsJoinedGuild == false)
            {
                // RemoveAll edits the passed ChatList in place, so the caller's object changes
                // too.
                _chatMainList.ChatList.RemoveAll(chat => chat.ChatListPartsType == ChatListPartsType.GUILD);
            }

            ChatList1W4HViewModel = new SlideListChatList1W4HViewModel(_chatMainList.ChatList, false);
            // Returns itself so that Refresh can map the fetched list to this view model with
            // Select.
            return this;
        }

        public IObservable<IChatMainViewModel> Refresh()
        {
            // The loading object returned here is passed to EndLoading on success or on error.
            var loading = LoadingShortTransition.StartLoading();
            return ChatComponent.Instance.GetChatMainList()
                .Do(_ => { LoadingShortTransition.EndLoading(loading); },
                    _ => { LoadingShortTransition.EndLoading(loading); })
                .Select(Update);
        }

        private void UpdateChatMainList(ChatMainList chatMainList)
        {
            _chatMainList.AddChatList(chatMainList.ChatList);
            ChatList1W4HViewModel.UpdateChatListParts(chatMainList.ChatList);
        }
    }
}
