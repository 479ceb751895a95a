/*
 * Opens the equipment grade lock attention sub page with a view model supplied through Bind.
 * LoadAsync loads no data. It raises the shared loading flag for one frame and then clears it.
 * BindLoadedModels hands the stored view model to the view.
 */
using System.Collections;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageTransitions;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageEquipmentEnhanceGradeLockConfirmationTransition : CommonSubPageTransition
    {
        private IEquipmentGradeLockAttentionViewModel _loadedViewModels;

        public override IEnumerator LoadAsync()
        {
            // Loading is true for exactly one yielded frame. The flag ends false once the
            // coroutine runs to completion.
            _loading.Value = true;
            yield return null;
            _loading.Value = false;
        }
        
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<EquipmentGradeLockAttentionView>();
            view.Bind(_loadedViewModels);
        }
        
        public void Bind(IEquipmentGradeLockAttentionViewModel viewModel)
        {
            _loadedViewModels = viewModel;
        }
    }
}
