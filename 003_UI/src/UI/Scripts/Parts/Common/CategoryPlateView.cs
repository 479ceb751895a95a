/*
 * Sets a category title and forwards my-page clicks to the view model; BindInformationButton hands
 * the sub-tutorial view model to the information button.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.SubTutorial;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
namespace UI.Scripts.Parts.Common
{
    internal class CategoryPlateView : MonoBehaviour
    {
        [SerializeField] private Button _mypageButton;
        [SerializeField] private Text _text;
        [SerializeField] private SubTutorialInformationButtonView _informationButtonView;

        public void Bind(ICategoryPlateViewModel viewModel)
        {
            _text.text = viewModel.CategoryName;
            // AddTo ends the subscription with this component, but each Bind adds another, so
            // binding twice calls OnClickMyPageButton twice per click.
            _mypageButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickMyPageButton()).AddTo(this);
        }

        public void BindInformationButton(ISubTutorialInvokerViewModel viewModel)
        {
            _informationButtonView.Bind(viewModel);
        }
    }
}
