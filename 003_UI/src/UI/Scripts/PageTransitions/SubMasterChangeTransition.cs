/*
 * Loads the current guild and its members for the sub-master change page and binds one card per
 * member. Each card also gets the full member list. LoadAsync stops early with an error popup when
 * the guild is missing, deleted or not joined. ReloadGuildMembers fetches only the members again
 * under a short loading overlay, then rebinds the whole page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.Guild.SubMasterChange;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class SubMasterChangeTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Error code given to the popup when the guild is deleted or the player has not joined
        /// one.
        /// </summary>
        const int ERROR_CODE_ALREADY_DISSOLUTION = 11016;
        
        IGuild _guild;
        IGuildMembers _guildMembers;
        
        public override IEnumerator LoadAsync()
        {
            yield return GuildComponent.Instance.GetCurrentGuild().StartAsCoroutine(
                guild =>
                {
                    this._guild = guild;
                },
                ex =>
                {
                    ErrorPopupController.ShowErrorPopup(
                        new GuildNotFoundException(ex)
                    );
                }
            );

            // A failed guild lookup has already shown its popup and left _guild unset, so nothing
            // more is fetched.
            if (_guild == null) yield break;

            if (_guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(), ERROR_CODE_ALREADY_DISSOLUTION);
                yield break;
            }

            yield return GuildMemberComponent
                .Instance
                .GetMyGuildMembers()
                .StartAsCoroutine(
                    guildMembers =>
                    {
                        this._guildMembers = guildMembers;
                    }
                );
        }

        public override void BindLoadedModels()
        {
            // Each card gets its own member together with the whole member list.
            var subMasterChangeCardViewModelList = _guildMembers
                .Select(
                    guildMember =>
                    {
                        return (ISubMasterChangeCardViewModel) new SubMasterChangeCardViewModel(
                            guildMember,
                            _guildMembers);
                    }
                ).ToList();

            var slideListGuildAndGuildMemberViewModel = new SlideListGuildAndGuildMemberViewModel(subMasterChangeCardViewModelList);
            var subMasterChangeViewModel = new SubMasterChangeViewModel(slideListGuildAndGuildMemberViewModel, _guildMembers);
            var subMasterChangeView = this._pageInstance.gameObject.GetComponent<SubMasterChangeView>();
            subMasterChangeView.Bind(subMasterChangeViewModel);
        }

        /// <summary>
        /// FromCoroutine emits once when ReloadData ends, so the page is rebound once with whatever
        /// members are stored by then.
        /// </summary>
        public void ReloadGuildMembers()
        {
            Observable
                .FromCoroutine(ReloadData)
                .Subscribe(_ =>
                    {
                        BindLoadedModels();
                    }
                );
        }

        IEnumerator ReloadData()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            yield return GuildMemberComponent
                .Instance
                .GetMyGuildMembers()
                .StartAsCoroutine(
                    guildMembers =>
                    {
                        _guildMembers = guildMembers;
                    },
                    ex =>
                    {
                        // A failed refetch is only logged and the earlier members are kept, so the
                        // rebind shows the previous list.
                        Debug.LogException(ex);
                    }
                );
            LoadingShortTransition.EndLoading(shortLoadingObject);

        }
    }
}
