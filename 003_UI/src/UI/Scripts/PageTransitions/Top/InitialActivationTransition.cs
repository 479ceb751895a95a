/*
 * Shows the first-activation title page, but only once authentication has reinitialized. LoadAsync
 * just waits one frame. BindLoadedModels restarts the auth controller and binds the view model on
 * the first true value of Initialized.
 */
using System.Collections;
using Program.Scripts.Controllers;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Top;
using UniRx;

namespace UI.Scripts.PageTransitions.Top
{
    public class InitialActivationTransition : PageTransition
    {
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {
            AuthController.Instance.Restart();
            // Where(x => x).First() takes only the first true value, so the view is bound exactly
            // once after the restart.
            AuthController.Instance.Initialized
                .Where(x => x)
                .First()
                .Subscribe(_ =>
                {
                    var pageView = PageInstance.gameObject.GetComponent<TitleInitialActivationView>();
                    var viewModel = new TitleInitialActivationViewModel();
                    pageView.Bind(viewModel);
                });
        }
    }
}
