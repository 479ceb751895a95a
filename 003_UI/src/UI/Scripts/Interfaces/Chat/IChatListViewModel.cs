/*
 * Chat list for personal and guild chat. It holds the current message lists and counts and streams
 * of added messages, with unread flags. Loading, updating by game user ID and marking each chat as
 * read are returned as IObservable<Unit>.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.Interfaces.Chat
{
    public interface IChatListViewModel
    {
        ChatListPartsType ChatType { get; }

        ITabInformationViewModel TabInfomationViewModel { get; }

        int UserChatListCount { get; }

        int GuildChatListCount { get; }

        /// <summary>
        /// チャットコンテンツ 1W3HUserViewModelsリスト取得
        /// </summary>
        List<ISlideListChatTextViewModel> SlideListUserChatTextViewModelList { get; }

        List<ISlideListChatTextViewModel> SlideListGuildChatTextViewModelList { get; }

        /// <summary>
        /// Each emission is a list, so several messages can arrive in one push.
        /// </summary>
        IObservable<List<ISlideListChatTextViewModel>> AddPersonalMessageAsObservable { get; }

        IObservable<List<ISlideListChatTextViewModel>> AddGuildMessageAsObservable { get; }

        IObservable<Unit> LoadPersonalChatAsyncAsObservable { get; }

        IObservable<Unit> UpdatePersonalChatMessage(int gameUserID);

        IObservable<Unit> ReadPersonalChat();

        IObservable<Unit> ReadGuildChat();

        bool HasUnreadGuildChat { get; }

        bool HasUnreadPersonalChat { get; }
    }
}
