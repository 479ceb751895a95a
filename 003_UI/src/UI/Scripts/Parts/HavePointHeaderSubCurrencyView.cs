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
		/// Despite the field and method names, this displays the sub currency.
		/// </summary>
		public void Bind(IHavePointHeaderSubCurrencyViewModel havePointHeaderSubCurrencyView)
		{
			SetMainCurrencyTextView(havePointHeaderSubCurrencyView);
		}

		private void SetMainCurrencyTextView(IHavePointHeaderSubCurrencyViewModel havePointHeaderSubCurrencyView)
		{
			havePointHeaderSubCurrencyView.ChangeSubCurrencyAsObservable.Subscribe(mainCurrency =>
			{
				_mainCurrencyTextView.text = mainCurrency.ToString();
			}).AddTo(this);
		}
	}
}
