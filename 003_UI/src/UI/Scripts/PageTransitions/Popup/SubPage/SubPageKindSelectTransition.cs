/*
 * Opens the kind select sub page with nothing to load. Binding binds a new view model to the view,
 * built without arguments.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.SubPage.Contact;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageKindSelectTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<KindSelectView>();
            var viewModel = new KindSelectViewModel();
            
            view.Bind(viewModel);
        }
    }
}
