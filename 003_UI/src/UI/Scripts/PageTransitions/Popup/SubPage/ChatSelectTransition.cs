/*
 * Loads the user's guild members and then their friend list behind a short loading indicator, and
 * binds both lists to the chat select view. The requests run one after another, and the loading
 * indicator ends on either failure or after both succeed.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.MyData;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.View;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    using Friend = Program.Scripts.Domains.Friend.Friend;
    public class ChatSelectTransition : CommonSubPageTransition
    {
        IGuildMembers _guildMembers;
        List<Friend> _friendList;

        public override IEnumerator LoadAsync()
        {
            // ローディング開始
            var loadObject = LoadingShortTransition.StartLoading();
            
            // ギルドメンバー
            // A failed request ends the loading before its error is rethrown, so the page is not
            // bound without its lists.
            var guildMemberOperation = GuildMemberComponent.Instance.GetMyGuildMembers().ToYieldInstruction(false);
            // Because false is passed to ToYieldInstruction, the error is kept on the operation
            // and read through HasError instead of being thrown while the coroutine waits.
            yield return guildMemberOperation;
            if (guildMemberOperation.HasError)
            {
                LoadingShortTransition.EndLoading(loadObject);
                throw guildMemberOperation.Error;
            }
            _guildMembers = guildMemberOperation.Result;

            // フレンドリスト
            var friendOperation = FriendComponent.GetInstance().GetList().ToYieldInstruction(false);
            yield return friendOperation;
            if (friendOperation.HasError)
            {
                LoadingShortTransition.EndLoading(loadObject);
                throw friendOperation.Error;
            }
            
            // Copies the result into a new list owned by this transition.
            _friendList = new List<Friend>(friendOperation.Result.ToArray());
            
            // Reached only when both requests succeeded, so the indicator is ended exactly once on
            // every path.
            LoadingShortTransition.EndLoading(loadObject);
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<ChatSelectView>();
            // Needs both fields from a completed LoadAsync.
            var viewModel = new ChatSelectViewModel(_guildMembers, _friendList);
            
            // ViewとViewModelをバインド
            view.Bind(viewModel);
        }
    }
}
