/*
 * Shows the guild formation sub page. Nothing is loaded, and BindLoadedModels binds a new, empty
 * GuildFormationViewModel to the page's GuildFormationView each time the page opens.
 */
using System.Collections;
using Program.Scripts.Exceptions;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// ギルド結成ページのTransition
    /// </summary>
    public class GuildFormationTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var guildFormationView = _pageInstance.gameObject.GetComponent<GuildFormationView>();

            var guildFormationViewModel = new GuildFormationViewModel();
            guildFormationView.Bind(guildFormationViewModel);
        }
    }
}
