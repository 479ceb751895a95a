/*
 * Backs the confirmation popup shown before a break-limit runs. Its three attention flags are read
 * live from the shared CharacterBreakLimitStateStore, and its single thumbnail shows the store's
 * currently selected material character. The Yes button hands off to the store's DoBreakLimit,
 * while No and Close both close every open popup without touching the store.
 */
namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
    public class GradeLockConfirmationUnitBreakLimitViewModel : Interfaces.Character.ICharacterGradeLockConfirmationOrganizationViewModel
    {
        private readonly global::Program.Scripts.Domains.Character.BreakLimit.CharacterBreakLimitStateStore _stateStore;

        public GradeLockConfirmationUnitBreakLimitViewModel(
            global::Program.Scripts.Domains.Character.BreakLimit.CharacterBreakLimitStateStore stateStore)
        {
            _stateStore = stateStore;
        }

        /// <summary>
        /// A new one-element list is built on each read, so it reflects whatever
        /// MaterialSelectCharacter holds at that moment.
        /// </summary>
        public System.Collections.Generic.List<UI.Scripts.Interfaces.Common.ICommonCharacterThumbnailViewModel> CharacterThumbnailList => new System.Collections.Generic.List<Interfaces.Common.ICommonCharacterThumbnailViewModel> { new GradeLockConfirmCharacterThumbnailViewModel(_stateStore.MaterialSelectCharacter.Value) };

        public bool IsGradeAttention => _stateStore.IsShowGradeLock();
        public bool IsLockedAttention => _stateStore.IsShowLockChara();
        public bool IsPartyOrganizationAttention => _stateStore.IsOrganizedChara();

        public void OnCickYesButton()
        {
            _stateStore.DoBreakLimit();
        }

        public void OnClickNoButton()
        {
            Route.PopupController.Instance.CloseAllStartAsCoroutine();
        }

        public void OnClickCloseButton()
        {
            Route.PopupController.Instance.CloseAllStartAsCoroutine();
        }
    }
}
