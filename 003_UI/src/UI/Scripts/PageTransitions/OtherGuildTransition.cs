/*
 * Loads what another guild's page needs: the player's own guild, their member entry if they have
 * joined one, the target guild, its members, and the scout and join-request info between the
 * player and it. The requests run in order, and any error stops the load: the short loading
 * overlay is closed and the error is rethrown. BindData must give the guild ID and refresh
 * observer before LoadAsync, and BindLoadedModels passes everything to one OtherGuildViewModel.
 */
using System.Collections;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using UI.Scripts.Popup;
using Program.Scripts.Exceptions;
using UI.Scripts.PageViewModels.Guild.OtherGuild;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class OtherGuildTransition : CommonSubPageTransition
    {
        uint _guildID;
        IGuildMembers _otherGuildMembers;
        IGuild _otherGuild;
        /// <summary>
        /// Fetched only when the player has joined a guild, because the lookup needs that guild's
        /// ID.
        /// </summary>
        GuildMember _guildMemberOfMyself;
        IObserver<UniRx.Unit> _refreshListAndNoticeIconSubject;
        IGuild _myGuild;
        ScoutInfoOfGuild _scoutInfoOfGuild;
        EntryInfoOfGuild _entryInfoOfGuild;

        public override IEnumerator LoadAsync()
        {
            // The overlay object returned here has to reach EndLoading on every way out, so each
            // error branch closes it before throwing.
            var loadingGameObject = LoadingShortTransition.StartLoading(true);
            // Shared by every request's error callback. It is checked after each yield, so a
            // failure stops the sequence before the next request reads a field the failed one
            // should have set.
            System.Exception error = null;
            yield return GuildComponent.Instance.GetCurrentGuild().StartAsCoroutine(
                myGuild =>
                {
                    _myGuild = myGuild;
                },
                e => error = e
            );
            if (error != null)
            {
                LoadingShortTransition.EndLoading(loadingGameObject);
                throw error;
            }

            // Only a player who has joined a guild has a member entry, and it is looked up in
            // their own guild.
            if (_myGuild.IsJoinedGuild)
            {
                yield return GuildMemberComponent
                    .Instance
                    .GetMyself(_myGuild.ID)
                    .StartAsCoroutine(
                        guildMemberOfMyself =>
                        {
                            _guildMemberOfMyself = guildMemberOfMyself;
                        },
                        e => error = e
                    );
                if (error != null)
                {
                    LoadingShortTransition.EndLoading(loadingGameObject);
                    throw error;
                }
            }
            
            yield return GuildComponent
                .Instance
                .Get(_guildID)
                .StartAsCoroutine(
                    otherGuild =>
                    {
                        _otherGuild = otherGuild;
                    },
                    e => error = e
                );
            if (error != null)
            {
                LoadingShortTransition.EndLoading(loadingGameObject);
                throw error;
            }
            
            // From here on, the ID of the fetched guild is used rather than _guildID.
            yield return GuildMemberComponent
                .Instance
                .GetGuildMembers(_otherGuild.ID)
                .StartAsCoroutine(
                    guildMembers =>
                    {
                        _otherGuildMembers = guildMembers;
                    },
                    e => error = e
                );
            if (error != null)
            {
                LoadingShortTransition.EndLoading(loadingGameObject);
                throw error;
            }
            
            yield return GuildScoutForGameUserComponent
                .Instance
                .GetScountFromGuild(_otherGuild.ID)
                .StartAsCoroutine(
                    scoutInfoOfGuild =>
                    {
                        _scoutInfoOfGuild = scoutInfoOfGuild;
                    },
                    e => error = e
                );
            if (error != null)
            {
                LoadingShortTransition.EndLoading(loadingGameObject);
                throw error;
            }
            
            yield return GuildJoinRequestForGameUserComponent
                .Instance
                .GetEntryToGuild(_otherGuild.ID)
                .StartAsCoroutine(
                    entryInfoOfGuild =>
                    {
                        _entryInfoOfGuild = entryInfoOfGuild;
                    },
                    e => error = e
                );
            if (error != null)
            {
                LoadingShortTransition.EndLoading(loadingGameObject);
                throw error;
            }
            // Reached only when every request has succeeded.
            LoadingShortTransition.EndLoading(loadingGameObject);
        }

        public override void BindLoadedModels()
        {
            var otherGuildViewModel = new OtherGuildViewModel(
                _refreshListAndNoticeIconSubject,
                _otherGuild,
                _otherGuildMembers,
                _scoutInfoOfGuild,
                _entryInfoOfGuild,
                _myGuild,
                _guildMemberOfMyself
                );
            var otherGuildView = this._pageInstance.gameObject.GetComponent<OtherGuildView>();
            otherGuildView.Bind(otherGuildViewModel);

        }

        /// <summary>
        /// Must be called before LoadAsync, which fetches the guild with this ID; the observer is
        /// later passed to the view model.
        /// </summary>
        public void BindData(
            IObserver<UniRx.Unit> refreshListAndNoticeIconSubject,
            uint guildID
            )
        {
            _guildID = guildID;
            _refreshListAndNoticeIconSubject = refreshListAndNoticeIconSubject;
        }
    }
}
