/*
 * Binds a newly created AdviceOracleAssistViewModel to its view; it has no inputs.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class AdviceOracleAssistTransition : CommonSubPageTransition
    {  
        public AdviceOracleAssistTransition()
        {}
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            // Raises the loading flag for a single frame only; no data is requested.
            yield return null;   
            _loading.Value = false;
        }
        
        public override void BindLoadedModels()
        {
            var subPageView = PageInstance.GetComponent<AdviceOracleAssistView>();
            var viewModel = new AdviceOracleAssistViewModel();
            subPageView.Bind(viewModel);
        }

    }
}
