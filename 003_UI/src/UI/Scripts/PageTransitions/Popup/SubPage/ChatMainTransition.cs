/*
 * Prepares the chat main sub-page. It first shows a short loading indicator. With no network it
 * shows an error popup and stops. Otherwise it opens and joins the chat index socket if needed,
 * refreshes the current guild, and moves the guild chat socket to match it. It then fetches the
 * chat main list, and binding wraps that list in a view model for the view before ending the
 * loading indicator.
 */
using System.Collections;
using Program.Scripts.Components.Chat;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.View;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class ChatMainTransition : CommonSubPageTransition
    {
        ChatMainList _chatMainList;
        public override IEnumerator LoadAsync()
        {
            // ローディング開始
            var loadObject = LoadingShortTransition.StartLoading();

            // Checked before any socket or request work, so nothing below runs without a network.
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                UI.Scripts.Popup.ErrorPopupController.ShowErrorPopup(new NetworkUnavailableException());
                yield break;
            }

            // チャットインデックス
            var chatIndexMessageComponent = ChatIndexMessageComponent.Instance;
            if (!chatIndexMessageComponent.IsOpen())
            {
                // インデックスソケットオープン
                chatIndexMessageComponent.Open();
                // On a freshly opened socket, the user first leaves and then rejoins under their
                // own ID, with the access token.
                chatIndexMessageComponent.Leave(MyData.GameUser.ID.Value);
                chatIndexMessageComponent.Join(MyData.GameUser.ID.Value, MyData.Token.GetAccessTokenString());
            }

            // ギルドチャットインデックス
            var oldGuildData = MyData.Guild;
            // MyData.Guild still holds the previous guild here; it was saved in oldGuildData so
            // the socket can later leave that guild's room.
            var guildDataOperation = GuildComponent.Instance.GetCurrentGuild().ToYieldInstruction();
            yield return guildDataOperation;
            // A guild reported as deleted becomes NotJoinGuild, so the checks below treat the user
            // as not in any guild.
            MyData.Guild = guildDataOperation.Result.IsDeleted ? new NotJoinGuild() : guildDataOperation.Result;
            
            var guildChatSocketIO = ChatGuildMessageComponent.Instance;
            // A closed socket is opened and joined only when the user is in a guild; a closed
            // socket with no guild is left closed.
            if (guildChatSocketIO != null && !guildChatSocketIO.IsOpen && MyData.Guild.IsJoinedGuild)
            {
                // インデックスソケットオープン
                guildChatSocketIO.Open();
                guildChatSocketIO.Join((int)MyData.Guild.ID, MyData.GameUser.ID.Value);
            }
            else if (guildChatSocketIO != null && guildChatSocketIO.IsOpen)
            {
                // The socket is open but the user no longer has a guild, so only the old guild's
                // room is left.
                if (!MyData.Guild.IsJoinedGuild)
                {
                    guildChatSocketIO.Leave((int)oldGuildData.ID);                    
                }
                else if (oldGuildData.ID != MyData.Guild.ID)
                {
                    // The guild changed, for example old ID 12 and new ID 15: this calls Leave(12)
                    // and then Join(15, user ID). An unchanged ID leaves the socket as it is.
                    guildChatSocketIO.Leave((int)oldGuildData.ID);                    
                    guildChatSocketIO.Join((int)MyData.Guild.ID, MyData.GameUser.ID.Value);
                }
            }

            // MainList
            var chatMainListOperation = ChatComponent.Instance.GetChatMainList().ToYieldInstruction();
            yield return chatMainListOperation;
            // Stored for BindLoadedModels, which builds the view model from it.
            _chatMainList = chatMainListOperation.Result;
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<ChatMainView>();
            var viewModel = new ChatMainViewModel(_chatMainList);
            // The view is bound before the loading indicator is ended below, so the indicator
            // covers the binding.
            view.Bind(viewModel);
            
            // ローディング削除
            LoadingShortTransition.EndLoading(null);
        }
    }
}
