/*
 * Forwards clicks on the paid currency purchase button to OnClickMainCurrencyPurchaseButton. The
 * view model is stored in a ReactiveProperty, so a Bind before Start is not lost. Start subscribes
 * and initializes with the current value and any later non-null one.
 */
using System;
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class MainCurrencyPurchaseButtonView : MonoBehaviour
    {
        [SerializeField, Header("課金通貨購入ボタン")]
        Button _mainCurrencyPurchaseButton;

        ReactiveProperty<IMainCurrencyPurchaseButtonViewModel> _viewModel =
            new ReactiveProperty<IMainCurrencyPurchaseButtonViewModel>();

        public void Bind(IMainCurrencyPurchaseButtonViewModel mainCurrencyPurchaseButtonViewModel)
        {
            _viewModel.Value = mainCurrencyPurchaseButtonViewModel;
        }

        /// <summary>
        /// One click subscription is added per distinct non-null view model. Each is released only
        /// when this component is destroyed.
        /// </summary>
        void Initialize(IMainCurrencyPurchaseButtonViewModel mainCurrencyPurchaseButtonViewModel)
        {
            _mainCurrencyPurchaseButton.OnClickAsObservable().Subscribe(_ =>
            {
                mainCurrencyPurchaseButtonViewModel.OnClickMainCurrencyPurchaseButton();
            }).AddTo(this);
        }

        void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
