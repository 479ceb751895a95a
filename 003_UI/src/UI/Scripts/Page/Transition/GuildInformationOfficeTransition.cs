/*
 * Loads the data for the guild information office page and binds it to its view. LoadAsync starts
 * four requests at once: the player's own user, the recommended guilds, the current guild with its
 * members, and the player's scout list. It stores each result in a field and then waits for all of
 * them, and any request failure shows a guild operation error popup. BindLoadedModels runs after
 * LoadAsync and builds the view model from those fields. It drops the player's own guild from the
 * recommended list and passes on the user ID set by Bind, which is cleared after one use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Friend.FriendApplicant;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Components.Guild.Search;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Domains.Guild.GuildSearch;
using Program.Scripts.Exceptions;
using UI.Scripts.Page.View;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.PageViewModels.Common;
using UniRx;

namespace UI.Scripts.Page.Transition
{
    /// <summary>
    /// ギルド情報案内所ページのTransition
    /// </summary>
    public class GuildInformationOfficeTransition : PageTransitions.PageTransition
    {
        private IGuild _guild;
        private IGuildMembers _guildMembers;
        private List<SearchedGuild> _searchedGuildList;
        private Program.Scripts.Domains.GameUser.GameUser _gameUser;
        /// <summary>
        /// Created fresh on every load. It holds a value only when the current guild turned out to
        /// be deleted, so the view can show the dissolution popup for that guild.
        /// </summary>
        private IReactiveProperty<IGuild> _onShowAlreadyDisolutionPopup;
        private List<ScoutInfoOfGuild> _scoutInfoOfGuildList;
        
        /// <summary>
        /// Set by Bind before the page opens and passed to the view once. BindLoadedModels resets
        /// it to null so a later open does not reuse it.
        /// </summary>
        private Program.Scripts.Domains.GameUser.ID _otherGameUserID;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            // Each StartAsCoroutine call starts its request immediately, so the four requests run
            // at the same time and the yields below only wait for them.
            var findMyselfCoroutine = GameUserComponent.Instance.FindMyself().StartAsCoroutine(
                gameUser => _gameUser = gameUser,
                ShowErrorPopup);

            // おすすめギルド
            var searchRecommendGuildCoroutine = GuildSearchComponent.Instance.SearchRecommend().StartAsCoroutine(
                searchedGuildList => _searchedGuildList = searchedGuildList,
                ShowErrorPopup);

            // 現在のギルド と ギルドメンバー
            var getCurrentGuildAndMembersCoroutine = GuildComponent.Instance.GetCurrentGuild()
                .Do(guild =>
                {
                    _onShowAlreadyDisolutionPopup = new ReactiveProperty<IGuild>();
                    // A deleted guild is replaced by NotJoinGuild, so the rest of the page treats
                    // the player as having no guild while the deletion is still reported through
                    // the popup property.
                    if (guild.IsDeleted)
                    {
                        _onShowAlreadyDisolutionPopup.Value = guild;
                        _guild = new NotJoinGuild();
                    }
                    else
                    {
                        _guild = guild;
                    }
                })
                .SelectMany(guild =>
                {
                    // Tests the guild returned by the server, not _guild. For a deleted or
                    // unjoined guild no member request is made, and an empty member list carrying
                    // that guild's ID is used instead.
                    return guild.IsJoinedGuild && !guild.IsDeleted
                        ? GuildMemberComponent.Instance.GetGuildMembers(guild.ID)
                        : Observable.Return((IGuildMembers) new GuildMembers(guild.ID, new List<GuildMember>()));
                })
                .StartAsCoroutine(guildMembers => _guildMembers = guildMembers, ShowErrorPopup);

            var getScoutListCoroutine = GuildScoutForGameUserComponent.Instance.GetScoutList().StartAsCoroutine(
                scoutList => _scoutInfoOfGuildList = scoutList,
                ShowErrorPopup);

            // The waiting order does not matter because all requests are already running; loading
            // ends only after every one has finished or failed.
            yield return getCurrentGuildAndMembersCoroutine;
            yield return findMyselfCoroutine;
            yield return searchRecommendGuildCoroutine;
            yield return getScoutListCoroutine;
            
            _loading.Value = false;
        }

        private void ShowErrorPopup(Exception err)
        {
            ErrorPopupController.ShowErrorPopup(new GuildOperationException(err));
        }

        public override void BindLoadedModels()
        {
            var categoryPlateViewModel = new CategoryPlateViewModel("ギルド案内所");
            var guildInfoViewModel = new GuildInfoViewModel(_guild, _guildMembers);

            var myself = GetGuildMemberMyself();

            IEnumerable<SearchedGuild> guildList = _searchedGuildList;

            if (_guild != null)
            {
                // Removes the player's current guild from the recommendations by matching guild
                // IDs.
                guildList = _searchedGuildList.Where(d => !_guild.ID.Equals(d.GuildID));
            }

            var guildInformationOfficeViewModel = new GuildInfoOfficeViewModel(categoryPlateViewModel,
                guildInfoViewModel,
                guildList, _guild, myself, _scoutInfoOfGuildList);

            var guildInfoOfficeView = _pageInstance.gameObject.GetComponent<GuildInfoOfficeView>();
            
            guildInfoOfficeView.Bind(guildInformationOfficeViewModel, _onShowAlreadyDisolutionPopup, _otherGameUserID);
            _otherGameUserID = null;
        }

        /// <summary>
        /// 自分のメンバー情報を取得
        /// </summary>
        /// <returns></returns>
        private GuildMember GetGuildMemberMyself()
        {
            // Without a joined guild there is no member entry for the player, so the view model
            // receives null.
            if (_guild == null || !_guild.IsJoinedGuild)
            {
                return null;
            }

            // Looks up the member that matches the user loaded by FindMyself.
            return _guildMembers.GetByGameUser(_gameUser);
        }

        public void Bind(Program.Scripts.Domains.GameUser.ID otherGameUserID)
        {
            this._otherGameUserID = otherGameUserID;
        }
    }
}
