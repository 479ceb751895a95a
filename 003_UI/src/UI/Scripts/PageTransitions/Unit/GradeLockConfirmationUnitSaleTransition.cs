/*
 * Shows the grade-lock confirmation step for a character sale on the shared confirmation view. It
 * is driven by a sale state store that Bind passes in before BindLoadedModels runs.
 */
using System.Collections;
using Program.Scripts.Domains.Character.Sale;
using UI.Scripts.PageViewModels.Character.Sale;
using UI.Scripts.SubPage.View;

namespace UI.Scripts.PageTransitions.Unit
{
    public class GradeLockConfirmationUnitSaleTransition : CommonSubPageTransition
    {
        CharacterSaleStateStore _stateStore;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<CharacterGradeLockConfirmationOrganizationView>();
            var viewModel = new GradeLockConfirmationUnitSaleViewModel(_stateStore);
            pageView.Bind(viewModel);
        }

        /// <summary>
        /// Keeps the sale state store for BindLoadedModels; nothing is copied or checked here.
        /// </summary>
        public void Bind(CharacterSaleStateStore stateStore)
        {
            _stateStore = stateStore;
        }
    }
}
