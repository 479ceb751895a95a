/*
 * Opens the drop-lost warning sub page with a view model that is passed in ready-made through
 * Bind. LoadAsync does no work. BindLoadedModels hands the stored view model to the page's
 * WarningDropLostView, so Bind has to be called before it.
 */
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.SubPage.Battle;
using System.Collections;
using UI.Scripts.UIEnum;
using UI.Scripts.PageViewModels.Battle;
using Program.Scripts.Domains.Arena;
using App.Models;

namespace UI.Scripts.PageTransitions.Battle
{
    public class WarningDropLostTransition : CommonSubPageTransition
    {
        IWarningDropLostViewModel _viewModel;

        public override IEnumerator LoadAsync()
        {

            yield break;
        }

        public override void BindLoadedModels()
        {
            var WarningDropLostView = _pageInstance.GetComponent<WarningDropLostView>();
            WarningDropLostView.Bind(_viewModel);
        }

        public void Bind(IWarningDropLostViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
