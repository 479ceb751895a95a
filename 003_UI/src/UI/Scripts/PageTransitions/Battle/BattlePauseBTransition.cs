/*
 * Sub-page transition with nothing to load: the view model given to Bind is stored and handed to
 * the page's BattlePauseBView when models are bound.
 */
using System.Collections;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.SubPage.Battle;

namespace UI.Scripts.PageTransitions.Battle
{
    public class BattlePauseBTransition : CommonSubPageTransition
    {
        private IBattlePauseBViewModel _pveViewModel;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<BattlePauseBView>();
            view.Bind(_pveViewModel);
        }

        /// <summary>
        /// Call before BindLoadedModels, or the view receives null.
        /// </summary>
        public void Bind(IBattlePauseBViewModel viewModel)
        {
            _pveViewModel = viewModel;
        }
    }
}
