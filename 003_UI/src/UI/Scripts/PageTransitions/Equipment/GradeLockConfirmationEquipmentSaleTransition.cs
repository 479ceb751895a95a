/*
 * Sub-page transition that shows the grade-lock attention view for an equipment sale. It has
 * nothing to load. Bind must be called with the sale state store before BindLoadedModels, which
 * wraps that store in a confirmation view model and binds the view.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Equipment.Sale;
using UI.Scripts.SubPage;
using Program.Scripts.Domains.Equipment.Sale;

namespace UI.Scripts.PageTransitions.Equipment
{
    public class GradeLockConfirmationEquipmentSaleTransition : CommonSubPageTransition
    {
        private EquipmentSaleStateStore _stateStore;
        public GradeLockConfirmationEquipmentSaleTransition(){}
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var gradeLockAttentionView = PageInstance.GetComponent<EquipmentGradeLockAttentionView>();
            var viewModel = new EquipmentGradeLockConfirmOrganizationViewModel(_stateStore);
            gradeLockAttentionView.Bind(viewModel);
        }

        public void Bind(EquipmentSaleStateStore stateStore)
        {
            _stateStore = stateStore;
        }

    }

}
