/*
 * Opens the defect report contact sub page with nothing to load. Binding builds a view model that
 * holds a reference back to the view, then binds it to that view.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.Contact;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageDefectReportContactTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<DefectReportContactView>();
            var viewModel = new DefectReportContactViewModel(view);
            
            view.Bind(viewModel);
        }
    }
}
