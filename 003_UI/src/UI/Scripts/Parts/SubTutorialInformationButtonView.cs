/*
 * Button that opens a sub-tutorial page. Bind stores the view model and activates the object.
 * Start sends each click to SubTutorialTransition.ShowSubPage with the view model's page, then
 * reports page entry to the view model.
 */
using UI.Scripts.Interfaces.SubTutorial;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class SubTutorialInformationButtonView : MonoBehaviour
    {
        [SerializeField] Button _button;

        ISubTutorialInvokerViewModel _viewModel;

        public void Bind(ISubTutorialInvokerViewModel viewModel)
        {
            _viewModel = viewModel;
            gameObject.active = true;
        }

        void Start()
        {
            _button.OnClickAsObservable()
                .Where(_ => _viewModel != null)
                .SelectMany(_ => SubTutorialTransition.ShowSubPage(_viewModel.SubTutorialPage))
                .Subscribe()
                .AddTo(this);
            
            // This call has no null check, so Bind must run before Start.
            _viewModel.OnEnterPageWithSubTutorial();
        }
    }
}
