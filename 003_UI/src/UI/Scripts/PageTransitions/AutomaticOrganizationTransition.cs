/*
 * Passes a caller-supplied auto composition view model to the AutoCompositionView; Bind must come
 * before BindLoadedModels, since nothing is loaded here.
 */
using System.Collections;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.SubPage;

namespace UI.Scripts.PageTransitions
{
    public class AutomaticOrganizationTransition : CommonSubPageTransition
    {
        private IAutoCompositionViewModel _viewModel;
        public AutomaticOrganizationTransition()
        {}
        public override IEnumerator LoadAsync()
        {
            // Only waits one frame; there is no data to fetch.
            yield return null;
        }
        
        public override void BindLoadedModels()
        {
            var autoCompositionView = _pageInstance.GetComponent<AutoCompositionView>();
            autoCompositionView.Bind(_viewModel);
        }

        public void Bind(IAutoCompositionViewModel autoCompositionViewModel)
        {
            _viewModel = autoCompositionViewModel;
        }
    }
}
