/*
 * Shows the sub currency amount in a single text. Every Bind call adds a subscription that lives
 * as long as this component.
 */
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderSubCurrencyView : MonoBehaviour
	{
		#pragma warning disable 0649
		[SerializeField] private Text _mainCurrencyTextView;
		#pragma warning restore 0649

		/// <summary>
		/// Despite the field name, this displays the sub currency.
		/// </summary>
		public void Bind(IHavePointHeaderSubCurrencyViewModel viewModel)
		{
			SetSubCurrencyTextView(viewModel);
		}

		private void SetSubCurrencyTextView(IHavePointHeaderSubCurrencyViewModel viewModel)
		{
			viewModel.ChangeSubCurrencyAsObservable.Subscribe(subCurrency =>
			{
				// The value is printed with plain ToString.
				_mainCurrencyTextView.text = subCurrency.ToString();
			}).AddTo(this);
		}
	}
}
