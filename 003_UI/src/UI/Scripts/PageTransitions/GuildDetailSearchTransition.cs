/*
 * Opens the detailed guild search sub page without loading anything. The Subject given to
 * SetSearchInfoObserve is passed into the view model, so criteria entered here reach any page that
 * holds the same Subject. If it is not set before BindLoadedModels runs, the view model receives
 * null.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildSearch;
using UI.Scripts.PageViewModels.Guild.GuildInfoOffice.DetailSearch;
using UI.Scripts.SubPage.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// ギルド詳細検索ページのTransition
    /// </summary>
    public class GuildDetailSearchTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Shared with the page that supplied it; this class never creates or completes it.
        /// </summary>
        private Subject<GuildSearchCriteria> _guildSearchCriteriaSubject;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var guildDetailSearchViewModel =
                new GuildDetailSearchViewModel(_guildSearchCriteriaSubject);

            var guildDetailSearchView = _pageInstance.gameObject.GetComponent<GuildDetailSearchView>();
            guildDetailSearchView.Bind(guildDetailSearchViewModel);
        }

        /// <summary>
        /// ギルド検索ページとのパラメーター共有用
        /// </summary>
        /// <param name="guildSearchCriteriaSubject">検索条件を共有するSubject 詳細検索ページと検索ページの共有用</param>
        public void SetSearchInfoObserve(Subject<GuildSearchCriteria> guildSearchCriteriaSubject)
        {
            _guildSearchCriteriaSubject = guildSearchCriteriaSubject;
        }
    }
}
