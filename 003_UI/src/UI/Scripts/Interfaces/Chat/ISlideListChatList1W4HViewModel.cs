/*
 * Holds two row lists, chat parts and select-information entries, with the IsChatPartsTypeSelect
 * flag. UpdateChatListParts takes domain ChatList items, and UpdateChatListPartsObservale emits
 * Unit.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Chat;
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface ISlideListChatList1W4HViewModel
    {
        bool IsChatPartsTypeSelect { get; }

        List<IChatListPartsViewModel> ChatListPartsViewModelList { get; }

        List<IChatSelectInformationViewModel> ChatSelectInformationViewModelList { get; }

        IObservable<Unit> UpdateChatListPartsObservale { get; }

        void UpdateChatListParts(List<ChatList> chatList);
    }
}
