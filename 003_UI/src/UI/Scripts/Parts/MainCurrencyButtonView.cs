/*
 * Forwards clicks on the paid currency button to its view model. The view model is held in a
 * ReactiveProperty, so Bind may run before Start: Start's subscription picks up the current value
 * and any later non-null one.
 */
using System;
using UI.Scripts.Interfaces.Shop;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class MainCurrencyButtonView : MonoBehaviour
    {
        [SerializeField, Header("課金通貨ボタン")]
        Button _mainCurrencyButton;

        ReactiveProperty<IMainCurrencyButtonViewModel> _viewModel =
            new ReactiveProperty<IMainCurrencyButtonViewModel>();

        public void Bind(IMainCurrencyButtonViewModel mainCurrencyButtonViewModel)
        {
            _viewModel.Value = mainCurrencyButtonViewModel;
        }

        /// <summary>
        /// Each new non-null view model adds one more click subscription. Every such subscription
        /// stays until this object is destroyed.
        /// </summary>
        void Initialize(IMainCurrencyButtonViewModel mainCurrencyButtonViewModel)
        {
            _mainCurrencyButton.OnClickAsObservable().Subscribe(_ =>
            {
                mainCurrencyButtonViewModel.OnClickMainCurrencyButton();
            }).AddTo(this);
        }

        void Start()
        {
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }
    }
}
