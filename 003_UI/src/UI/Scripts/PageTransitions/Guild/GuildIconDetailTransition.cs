/*
 * Loads the player's current guild and its icon list for the guild icon list sub page. LoadAsync
 * stops early when the guild request fails, or when the guild is deleted or not joined, and shows
 * a guild-not-found popup in each case. Otherwise it fetches the icons for that guild.
 * BindLoadedModels then builds the view model from the guild, the icons and the observer passed in
 * through Bind.
 */
using System.Collections;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Icon;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Exceptions;
using UI.Scripts.Popup;
using UI.Scripts.PageViewModels.Guild.GuildIcon;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Guild
{
    using Unit = UniRx.Unit;
    /// <summary>
    /// ギルド管理/アイコンの一覧ページTransition
    /// </summary>
    public class GuildIconDetailTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Error code given to the popup when the guild is deleted or the player has not joined
        /// one.
        /// </summary>
        private const int ERROR_CODE_ALREADY_DISSOLUTION = 11016;
        private IGuild _guild;
        private GuildIconList _guildIconList;
        private IObserver<Unit> _markGuildIconAsReadObserver;

        public override IEnumerator LoadAsync()
        {
            yield return GuildComponent.Instance.GetCurrentGuild()
                .StartAsCoroutine(guild =>
                    {
                        _guild = guild;
                    },
                    ex =>
                    {
                        ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex));
                    });

            // _guild stays null only when the request failed, and that request's error handler has
            // already shown a popup.
            if (_guild == null)
            {
                yield break;
            }

            if (_guild.IsDeleted || !_guild.IsJoinedGuild)
            {
                ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(), ERROR_CODE_ALREADY_DISSOLUTION);
                yield break;
            }

            yield return GuildIconComponent.Instance.GetIconList(_guild.ID)
                .StartAsCoroutine(guildIconList =>
                    {
                        _guildIconList = guildIconList;
                    });
            // Waits one more frame before loading counts as finished.
            yield return null;
        }

        public override void BindLoadedModels()
        {
            var guildIconDetailView = _pageInstance.gameObject.GetComponent<GuildIconDetailView>();
            var guildIconDetailViewModel =
                new GuildIconDetailViewModel(_guild, _guildIconList, _markGuildIconAsReadObserver);
            guildIconDetailView.Bind(guildIconDetailViewModel);
        }

        /// <summary>
        /// 既読更新用のDBにアクセスするためのObserver
        /// </summary>
        public void Bind(IObserver<Unit> markGuildIconAsReadObserver)
        {
            _markGuildIconAsReadObserver = markGuildIconAsReadObserver;
        }
    }
}
