/*
 * Connects the sub currency button to its view model. Bind only stores the model in a reactive
 * property; from Start on, each non-null value stored there gets a click handler that calls
 * OnClickSubCurrencyButton. A model bound before Start is still picked up, because the property
 * passes its current value to the new subscriber.
 */
namespace UI.Scripts.Parts
{
    using System;
    using System.Linq;
    using UI.Scripts.Interfaces.Shop;
    using UniRx;
    using UnityEngine;
    using UnityEngine.Assertions;
    using UnityEngine.UI;

    /// <summary>
    /// サブ課金通貨View
    /// </summary>
    public class SubCurrencyButtonView : MonoBehaviour
    {
        [SerializeField, Header("サブ課金通貨ボタン")]
        Button _subCurrencyButton = default;

        ReactiveProperty<ISubCurrencyButtonViewModel> _viewModel = new ReactiveProperty<ISubCurrencyButtonViewModel>();

        public void Bind(ISubCurrencyButtonViewModel subCurrencyButtonViewModel)
        {
            _viewModel.Value = subCurrencyButtonViewModel;
        }

        void Initialize(ISubCurrencyButtonViewModel subCurrencyButtonViewModel)
        {
            // OnClick
            _subCurrencyButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    subCurrencyButtonViewModel.OnClickSubCurrencyButton();
                });
        }

        void Start()
        {
            // Where drops the property's initial null.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
