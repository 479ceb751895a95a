/*
 * Backs the confirmation popup that appears before a sale when the selection holds locked
 * equipment or equipment flagged by the grade check. It reads everything live from the shared
 * EquipmentSaleStateStore. Accept sells through that store, while cancel and close both close all
 * open popups.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment.Sale;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Route;

namespace UI.Scripts.PageViewModels.Equipment.Sale
{
    public class
        EquipmentGradeLockConfirmOrganizationViewModel : IEquipmentGradeLockAttentionViewModel
    {
        public EquipmentGradeLockConfirmOrganizationViewModel(EquipmentSaleStateStore stateStore)
        {
            _stateStore = stateStore;
        }

        /// <summary>
        /// Rebuilt on each read: every equipment in the store's selection is wrapped in a new
        /// GradeLockConfirmEquipmentThumbnailViewModel, and the result is materialised with ToList.
        /// </summary>
        public IEnumerable<ICommonEquipmentThumbnailViewModel>
            CommonEquipThumbnailViewModels => _stateStore.SelelectEquipmentCollection
                                                         .Select(x =>
                                                                     new
                                                                         GradeLockConfirmEquipmentThumbnailViewModel(
                                                                          x))
                                                         .Cast<ICommonEquipmentThumbnailViewModel>().ToList();

        /// <summary>
        /// Both flags are asked of the store on each read rather than cached, so they match the
        /// selection at the moment of display.
        /// </summary>
        public bool IsGradeAttention => _stateStore.IsShowGradeLock();

        public bool IsLockAttention => _stateStore.IsShowLockEquip();

        /// <summary>
        /// Selling uses the same store and therefore the same selection the sale page built.
        /// </summary>
        public void OnClickAcceptButton()
        {
            _stateStore.DoSell();
        }

        public void OnClickCancelButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
        }

        public void OnClickCloseButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
        }

        private readonly EquipmentSaleStateStore _stateStore;
    }
}
