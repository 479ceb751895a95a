/*
 * Builds the data federation sub-page without loading anything. Binding creates a fresh view model
 * each time and attaches it to the view found on the page instance.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage;


namespace UI.Scripts.PageTransitions
{
    public class DataFederationTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<DataFederationView>();
            var viewModel = new DataFederationViewModel();
            view.Bind(viewModel);
        }
    }
}
