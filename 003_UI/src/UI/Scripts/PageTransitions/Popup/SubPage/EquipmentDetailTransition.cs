/*
 * Holds an equipment view model supplied by the caller. After a one-frame load, it passes that
 * view model to the component found on the page instance.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.PageViewModels.Popup.SubPage;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class EquipmentDetailTransition : CommonSubPageTransition
    {
        private EquipmentViewModel _equipStatus;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            yield return null;
            
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var viewModel = _pageInstance.gameObject.GetComponent<EquipDetailAViewModel>();
            viewModel.Bind(_equipStatus);
        }

        /// <summary>
        /// Must be called before binding, or the component receives null.
        /// </summary>
        public void Bind(EquipmentViewModel equipStatus)
        {
            _equipStatus = equipStatus;
        }
    }
}
