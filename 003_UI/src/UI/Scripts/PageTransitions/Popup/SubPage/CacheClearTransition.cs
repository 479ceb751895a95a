/*
 * Binds a cache clear view model, built from the view's own game object, to the CacheClearView; no
 * loading step.
 */
using System.Collections;
using UI.Scripts.PageViewModels.CacheClear;
using UI.Scripts.SubPage.CacheClear;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class CacheClearTransition : CommonSubPageTransition
    {
        public CacheClearTransition()
        {}
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var subPageView = PageInstance.gameObject.GetComponent<CacheClearView>();
            // The view model takes the view's game object instead of data loaded beforehand.
            var viewModel = new CacheClearViewModel(subPageView.gameObject);
            subPageView.Bind(viewModel);
        }
    }
}
