/*
 * Shows the paid currency count from either of two view model interfaces. Each Bind call adds
 * another subscription tied to this component. The icon Image is only assigned, never set here.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Episode;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderMainCurrencyView: MonoBehaviour
	{
		#pragma warning disable CS0649
		[SerializeField] [Header("課金通貨アイコン")] private Image _currencyIcon;
		[SerializeField] [Header("所持課金通貨テキスト")] private Text _haveCurrency;
		#pragma warning restore CS0649

		public void Bind(IHavePointHeaderMainCurrencyViewModel viewModel)
		{
			viewModel.HaveCurrencyCount.Subscribe(haveCurrency => {
				_haveCurrency.text = haveCurrency.ToString();
			}).AddTo(this);
		}

		public void Bind(IHavePointHeaderAViewModel viewModel)
		{
			// This reads the main currency stream of the combined header view model.
			viewModel.ChangeMainCurrencyAsObservable.Subscribe(mainCurrency =>
			{
				_haveCurrency.text = mainCurrency.ToString();
			}).AddTo(this);
		}
	}
}
