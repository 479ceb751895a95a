/*
 * Holds a fixed set of equipment thumbnails and two attention flags for a confirmation popup, and
 * turns an accept click into an enhance signal. The constructor sets every value once, and
 * OnExecuteEnhance emits one Unit for each accept click.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment
{
    public class EquipmentGradeLockAttentionViewModel : IEquipmentGradeLockAttentionViewModel
    {
        public EquipmentGradeLockAttentionViewModel(IEnumerable<ICommonEquipmentThumbnailViewModel> selectedEquipments,
                                                    bool isLocked,
                                                    bool isRarity)
        {
            CommonEquipThumbnailViewModels = selectedEquipments;
            IsLockAttention = isLocked;
            IsGradeAttention = isRarity;
        }

        public IEnumerable<ICommonEquipmentThumbnailViewModel> CommonEquipThumbnailViewModels { get; private set; }

        public bool IsLockAttention { get; private set; }

        public bool IsGradeAttention { get; private set; }

        /// <summary>
        /// The subject is exposed through AsObservable, so listeners can subscribe but cannot push
        /// values into it themselves.
        /// </summary>
        public IObservable<Unit> OnExecuteEnhance => _onExecuteEnhance.AsObservable();

        private readonly Subject<Unit> _onExecuteEnhance = new Subject<Unit>();

        public void OnClickAcceptButton()
        {
            // Any enhance work runs in the subscribers of OnExecuteEnhance; nothing is done here
            // beyond the signal.
            _onExecuteEnhance.OnNext(Unit.Default);
        }

        public void OnClickCancelButton()
        {
        }

        public void OnClickCloseButton()
        {
        }
    }
}
