/*
 * Sub-page transition with nothing to load: the view model given to Bind is stored and handed to
 * the page's BattlePauseAView when models are bound.
 */
using System.Collections;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.SubPage.Battle;

namespace UI.Scripts.PageTransitions.Battle
{
    public class BattlePauseATransition : CommonSubPageTransition
    {
        private IBattlePauseAViewModel _pvpViewModel;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<BattlePauseAView>();
            view.Bind(_pvpViewModel);
        }

        /// <summary>
        /// Call before BindLoadedModels, or the view receives null.
        /// </summary>
        public void Bind(IBattlePauseAViewModel viewModel)
        {
            _pvpViewModel = viewModel;
        }
    }
}
