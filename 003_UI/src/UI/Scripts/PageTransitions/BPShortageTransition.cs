/*
 * Shows the BP shortage sub page with a main currency display and loads no data before binding.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Arena;
using UI.Scripts.Parts;
using UI.Scripts.SubPage;

namespace UI.Scripts.PageTransitions
{
    public class BPShortageTransition : CommonSubPageTransition
    {
        public BPShortageTransition()
        {}
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }
        
        public override void BindLoadedModels()
        {
            var subPageView = _pageInstance.GetComponent<BpShortageView>();
            // The currency view model is created against the sub page's own game object, and the
            // BpShortageViewModel wraps it.
            var currencyViewModel = ItemListNodeLargeViewModel.ShowMainCurrency(subPageView.gameObject);
            var viewModel = new BpShortageViewModel(
                currencyViewModel);
            subPageView.Bind(viewModel);
        }
    }
}
