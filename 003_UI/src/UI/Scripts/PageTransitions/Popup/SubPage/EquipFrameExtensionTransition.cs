/*
 * Shows the equip frame extension sub-page after a one-frame wait with the loading flag raised.
 * Binding pairs a main-currency view model, created for the view's game object, with a new
 * extension view model.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.SubPage.View;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EquipFrameExtensionTransition : CommonSubPageTransition
    {
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            // In a Unity coroutine this waits one frame before the flag is cleared.
            yield return null;
            
            _loading.Value = false;
        }
        
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<EquipFrameExtensionView>();
            
            var currencyViewModel = ItemListNodeLargeViewModel.ShowMainCurrency(view.gameObject);
            var viewModel = new EquipFrameExtensionViewModel();
            
            view.Bind(currencyViewModel, viewModel);
        }
    }
}
