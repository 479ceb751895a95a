/*
 * Chat main list count and sub-list. Refresh returns an observable of this same interface type.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface IChatMainViewModel
    {
        int ChatMainListCount { get; }

        ISlideListChatList1W4HViewModel ChatList1W4HViewModel { get; }

        IObservable<IChatMainViewModel> Refresh();
    }
}
