/*
 * Holds a gacha consumption-confirmation view model handed in by the caller, then passes it to the
 * view on the page instance when models are bound. Loading just waits one frame.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.SubPage.Gacha;

namespace UI.Scripts.PageTransitions
{
    public class ConsumptionConfirmGachaTransition : CommonSubPageTransition
    {
        private IConsumptionConfirmGachaViewModel _viewModel;
        public override IEnumerator LoadAsync()
        {
            yield return null;
        }

        public override void BindLoadedModels()
        {
            var view = PageInstance.GetComponent<ConsumptionConfirmGachaView>();
            view.Bind(_viewModel);
        }

        /// <summary>
        /// Must be called before BindLoadedModels, otherwise _viewModel is still null when it is
        /// handed to the view.
        /// </summary>
        public void Bind(IConsumptionConfirmGachaViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
