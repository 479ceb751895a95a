/*
 * Backs the confirmation popup shown when selected sale characters are locked, grade-locked or
 * organized in a party. Everything comes from the shared sale state store. The attention flags
 * repeat the store checks that opened the popup. Yes sells the current selection anyway, while No
 * and Close close every open popup without selling.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Sale;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Route;

namespace UI.Scripts.PageViewModels.Character.Sale
{
    public class GradeLockConfirmationUnitSaleViewModel : ICharacterGradeLockConfirmationOrganizationViewModel
    {
        readonly CharacterSaleStateStore _stateStore;

        public GradeLockConfirmationUnitSaleViewModel(CharacterSaleStateStore stateStore)
        {
            _stateStore = stateStore;
        }
        /// <summary>
        /// The list is built anew on each read and includes every selected character, not only the
        /// ones that triggered the warning.
        /// </summary>
        public List<ICommonCharacterThumbnailViewModel> CharacterThumbnailList => 
            _stateStore.SelelectCharacterCollection
                .Select(x => new GradeLockConfirmCharacterThumbnailViewModel(x))
                .Cast<ICommonCharacterThumbnailViewModel>()
                .ToList();

        public bool IsGradeAttention => _stateStore.IsShowGradeLock();
        public bool IsLockedAttention => _stateStore.IsShowLockChara();
        public bool IsPartyOrganizationAttention => _stateStore.IsOrganizedChara();        
        public void OnCickYesButton()
        {
            _stateStore.DoSell();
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
