/*
 * Loads everything the guild management sub page needs, strictly in sequence. Once the current
 * guild is confirmed to exist and be joined, it fetches the player's guild members, the join
 * requests for that guild and its icon list, and stores each in a field. Every exit path of
 * LoadAsync sets the loading flag back to false. BindLoadedModels then builds the management view
 * model from the player's own member entry, the join requests, the guild and the icons.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Icon;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildManagement;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Exceptions;
using UI.Scripts.Popup;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// ギルド管理ページTransition
    /// </summary>
    public class GuildAdminTransition : CommonSubPageTransition
    {
        private IGuildMembers _guildMembers;
        private List<EntryInfoOfGameUser> _entryList;
        /// <summary>
        /// Error code given to the popup when the guild is deleted or not joined.
        /// </summary>
        private const int ERROR_CODE_ALREADY_DISSOLUTION = 11016;
        private IGuild _guild;
        private GuildIconList _guildIconList;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            yield return GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(guild => { _guild = guild; },
                    ex => { ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex)); });


            // If the current guild request failed, its error handler has already shown a popup
            // and left _guild unset.
            if (_guild == null)
            {
                _loading.Value = false;
                yield break;
            }

            // A deleted guild, or one the player has not joined, is reported with the dedicated
            // error code, and loading stops before any member request.
            if (_guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                _loading.Value = false;
                ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(), ERROR_CODE_ALREADY_DISSOLUTION);
                yield break;
            }

            yield return GuildMemberComponent.Instance.GetMyGuildMembers().StartAsCoroutine(
                guildMembers =>
                    {
                        _guildMembers = guildMembers;
                    });

            // Must follow the member request, because the guild ID for the join requests is read
            // from the loaded members, not from _guild.
            yield return GuildJoinRequestComponent.Instance.GetEntryList(_guildMembers.GetGuildID())
                .StartAsCoroutine(entryList =>
                    {
                        _entryList = entryList;
                    });

            yield return GuildIconComponent.Instance.GetIconList(_guild.ID)
                .StartAsCoroutine(guildIconList =>
                    {
                        _guildIconList = guildIconList;
                    });

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            // The same checks as in LoadAsync, so nothing is bound after an error popup.
            if (_guild == null || _guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                return;
            }

            // Takes the player's own entry from the loaded members.
            var myself = _guildMembers.GetMyself();
            var guildMangViewModel = new GuildManagementViewModel(myself, _entryList, _guild, _guildIconList);

            var guildManagementView = _pageInstance.gameObject.GetComponent<GuildManagementView>();
            guildManagementView.Bind(guildMangViewModel);
        }
    }
}
