/*
 * Shows the gacha confirmation sub page with the visual view model handed over through Bind.
 * Nothing is loaded, so Bind must be called before BindLoadedModels or the view receives null.
 */
using System.Collections;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.SubPage.Gacha;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Gacha
{
    public class GachaConfirmationTransition : CommonSubPageTransition
    {
        private IGachaVisualViewModel _viewModel = null;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            
            var confirmationView = _pageInstance.GetComponent<GachaConfirmationView>();
            confirmationView.Bind(_viewModel);
        }

        public void Bind(IGachaVisualViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
