/*
 * Shows the equipment enhancement result sub page. The view model is stored through Bind,
 * LoadAsync does no work, and BindLoadedModels passes the view model to the page's
 * EquipmentEnhanceResultView.
 */
using System.Collections;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageTransitions.Equipment
{
    public class EquipmentEnhanceResultTransition : CommonSubPageTransition
    {
        Interfaces.Equipment.IEquipmentEnhanceResultViewModel _viewModel;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            PageInstance.GetComponent<SubPage.Equipment.EquipmentEnhanceResultView>().Bind(_viewModel);
        }

        public void Bind(Interfaces.Equipment.IEquipmentEnhanceResultViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
