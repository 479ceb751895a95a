/*
 * Shows the arena reward obtain view with a view model the caller supplies.
 */
using System.Collections;
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.SubPage;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class ArenaRewardGetTransition : CommonSubPageTransition
    {
        private IArenaRewardObtainViewModel _viewModel;
        public ArenaRewardGetTransition()
        {}
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }
        
        public override void BindLoadedModels()
        {
            var subPageView = _pageInstance.gameObject.GetComponent<ArenaRewardObtainView>();
            subPageView.Bind(_viewModel);
        }

        /// <summary>
        /// Must be called before BindLoadedModels, or the view is bound with null.
        /// </summary>
        public void Bind(IArenaRewardObtainViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
