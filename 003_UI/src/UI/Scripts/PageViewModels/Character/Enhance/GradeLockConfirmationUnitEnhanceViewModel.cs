/*
 * Backs the confirmation popup shown before enhancing and reads everything from the shared enhance
 * state store. The thumbnail list and the three attention flags are requested from the store on
 * each read. Yes hands the run to the store's DoEnhance, and No and Close both close every open
 * popup.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class GradeLockConfirmationUnitEnhanceViewModel : ICharacterGradeLockConfirmationOrganizationViewModel
    {
        private CharacterEnhanceStateStore _stateStore;

        public GradeLockConfirmationUnitEnhanceViewModel(CharacterEnhanceStateStore stateStore)
        {
            _stateStore = stateStore;
        }
        /// <summary>
        /// Built anew on each read, with one grade lock thumbnail per selected character in the
        /// store's order.
        /// </summary>
        public List<ICommonCharacterThumbnailViewModel> CharacterThumbnailList =>
            _stateStore.SelelectCharacterCollection.Select(x =>
                new GradeLockConfirmCharacterThumbnailViewModel(x)).Cast<ICommonCharacterThumbnailViewModel>().ToList();
        public bool IsGradeAttention => _stateStore.IsShowGradeLock();
        public bool IsLockedAttention => _stateStore.IsShowLockChara();
        public bool IsPartyOrganizationAttention => _stateStore.IsOrganizedChara();
        public void OnCickYesButton()
        {
            _stateStore.DoEnhance();
        }

        public void OnClickNoButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
        }

        public void OnClickCloseButton()
        {
            PopupController.Instance.CloseAllStartAsCoroutine();
        }
    }
}
