/*
 * Drives the guild sort setting sub-page. It fetches nothing and binds a SortGuildViewModel built
 * on a reactive sort type shared with the caller, so SetGuildTypeObserve must run before
 * BindLoadedModels.
 */
using System.Collections;
using Program.Scripts.Components.Guild;
using UI.Scripts.PageViewModels.Guild.MyGuild;
using UI.Scripts.SubPage.Guild;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class GuildMemberSortSettingTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Same instance the caller passed in, not a copy, so the view model and the caller share
        /// it.
        /// </summary>
        private ReactiveProperty<SortGuildType> _sortGuildTypeSubject;
        
        
        public GuildMemberSortSettingTransition()
        {
        }
        
        public override IEnumerator LoadAsync()
        {
            // Nothing to fetch, because all state comes from the caller.
            yield break;
        }

        public override void BindLoadedModels()
        {
            var sortGuildViewModel = new SortGuildViewModel(_sortGuildTypeSubject);
            var sortGuildView = _pageInstance.gameObject.GetComponent<SortGuildView>();
            sortGuildView.Bind(sortGuildViewModel);
        }
        public void SetGuildTypeObserve(ReactiveProperty<SortGuildType> sortGuildType)
        {
            _sortGuildTypeSubject = sortGuildType;
        }
    }
}
