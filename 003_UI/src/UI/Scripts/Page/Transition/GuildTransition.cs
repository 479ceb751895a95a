/*
 * Picks one of two page transitions from the user's current guild and forwards loading, page
 * creation and model binding to it. LoadAsync fetches the guild into _guild first. If the user has
 * joined a guild that is not deleted, it hands that guild and any user ID passed to Bind to the
 * my-guild transition, then loads whichever transition is chosen. The choice reads _guild on every
 * access, so LoadAsync must finish before InstantiatePage and BindLoadedModels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.Popup;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Page.Transition
{
    public class GuildTransition : PageTransition
    {
        [SerializeField]
        [Header("マイギルドのPageTransitionを設定してください")]
        protected PageTransition MyGuildPageTransition;
        
        [SerializeField]
        [Header("ギルド案内所のPageTransitionを設定してください")]
        protected PageTransition GuildInformationOfficePageTransition;

        
        /// <summary>
        /// Latest guild stored by GetGuild; every choice between the two transitions is made from
        /// it.
        /// </summary>
        private IGuild _guild;
        /// <summary>
        /// Set by Bind and given to the my-guild transition on the next load that reaches it, then
        /// cleared.
        /// </summary>
        private Program.Scripts.Domains.GameUser.ID _otherGameUserID;
        
        public GuildTransition()
        {
        }

        /// <summary>
        /// Evaluated on every read, so it always follows the current _guild rather than caching a
        /// transition.
        /// </summary>
        private PageTransition _currentPageTrasition
        {
            get { return  GetPageTrasition(); }
        }
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return GetGuild()
                .StartAsCoroutine((IGuild guild) =>
                {
                    // Reads _guild, which the Do step in GetGuild has already set. When the guild
                    // information office will be used, the bound user ID is kept for a later load.
                    if(!_guild.IsJoinedGuild || _guild.IsDeleted)
                    {
                        return;
                    }
                    (MyGuildPageTransition as IGuildTransition).SetGuild(_guild);
                    (MyGuildPageTransition as IGuildTransition).SetOtherUserID(_otherGameUserID);
                    // Cleared so that a later load without a new Bind call does not pass the same
                    // user again.
                    _otherGameUserID = null;
                });
            // Runs after the guild is known, so the load goes to the transition that matches it.
            yield return _currentPageTrasition.LoadAsync();
            _loading.Value = false;
        }
        
        private IObservable<IGuild> GetGuild()
        {
            // Last passes on only the final guild, once the source completes. Do stores it before
            // the subscriber in LoadAsync runs, and a failed fetch is shown as a guild-not-found
            // popup.
            return GuildComponent.Instance.GetCurrentGuild()
                .Last()
                .Do(guild =>
                {
                    _guild = guild;
                },
                ex =>
                {
                    ErrorPopupController.ShowErrorPopup(new GuildNotFoundException(ex));
                });
        }

        public override void InstantiatePage(Transform parent)
        {
            _currentPageTrasition.InstantiatePage(parent);
            // Copies the chosen transition's page so callers of this wrapper see the same
            // instance.
            _pageInstance = _currentPageTrasition.PageInstance;
        }

        public override void BindLoadedModels()
        {
            _currentPageTrasition.BindLoadedModels();
        }

        /// <summary>
        /// Example: joined and not deleted gives the my-guild page. Joined but deleted, or not
        /// joined at all, gives the guild information office.
        /// </summary>
        private PageTransition GetPageTrasition()
        {
            if (_guild.IsJoinedGuild && !_guild.IsDeleted)
            {
                return MyGuildPageTransition;
            }
            return GuildInformationOfficePageTransition;
        }

        /// <summary>
        /// Call before LoadAsync; the ID is only handed on during a load.
        /// </summary>
        public void Bind(Program.Scripts.Domains.GameUser.ID otherGameUserID)
        {
            _otherGameUserID = otherGameUserID;
        }
    }
}
