/*
 * Holds an emission-rate view model supplied by the caller and passes it to the emission rate view
 * on the page instance when models are bound. Nothing is loaded.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.SubPage.Gacha;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EmissionRateTransition : CommonSubPageTransition
    {
        private IEmissionRateViewModel _emissionRateViewModel;
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<EmissionRateView>();
            view.Bind(_emissionRateViewModel);
        }

        /// <summary>
        /// Must run before BindLoadedModels, otherwise the view is bound with a null view model.
        /// </summary>
        public void Bind(IEmissionRateViewModel emissionRateViewModel)
        {
            _emissionRateViewModel = emissionRateViewModel;
        }
    }
}
