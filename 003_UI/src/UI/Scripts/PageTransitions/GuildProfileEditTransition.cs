/*
 * Loads the current guild and the user's own member record, then binds a GuildProfileEditViewModel
 * built from both to the profile edit view. The member fetch needs the guild's ID, so it runs only
 * after the guild is known. The load stops early when the guild is missing, and also stops with a
 * popup when the guild is deleted or the user is not in it. BindLoadedModels reads both fields as
 * LoadAsync left them.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.PageViewModels.Guild.ProfileEdit;
using UI.Scripts.Popup;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class GuildProfileEditTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Passed with the popup when the guild is deleted or the user has left it.
        /// </summary>
        private const int ERROR_CODE_ALREADY_DISSOLUTION = 11016;

        private IGuild _guild;
        private GuildMember _guildMember;

        public GuildProfileEditTransition()
        {
        }
        
        public override IEnumerator LoadAsync()
        {
            yield return GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(
                    guild =>
                    {
                        _guild = guild;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex));
                    });

            // _guild stays null if the fetch failed and nothing set it before, so stop here in that case.
            if (_guild == null)
            {
                yield break;
            }

            // A deleted guild, or one the user is not in, ends the load with the dissolution popup
            // before the member record is requested.
            if (_guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(), ERROR_CODE_ALREADY_DISSOLUTION);
                yield break;
            }
            
            // Only a success handler is given, so _guildMember is written only when the request
            // returns a member.
            yield return GuildMemberComponent.Instance.GetMyself(_guild.ID)
                .StartAsCoroutine(guildMember =>
                {
                    _guildMember = guildMember;
                });
        }

        public override void BindLoadedModels()
        {
            // _guildMember is the user's own record in _guild, fetched with that guild's ID.
            var guildProfileEditViewModel = new GuildProfileEditViewModel(_guild, _guildMember);
            var guildProfileEditView = _pageInstance.gameObject.GetComponent<GuildProfileEditView>();
            guildProfileEditView.Bind(guildProfileEditViewModel);
        }
    }
}
