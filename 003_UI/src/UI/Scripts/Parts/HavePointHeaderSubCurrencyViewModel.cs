/*
 * Forwards ConsumableCurrencyData.Instance.SubCurrency into a ReactiveProperty. The source
 * subscription is disposed with parentObject, and late subscribers get the latest amount
 * immediately.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderSubCurrencyViewModel : IHavePointHeaderSubCurrencyViewModel
	{
		private readonly ReactiveProperty<int> _changeSubCurrencySubject;
		public IObservable<int> ChangeSubCurrencyAsObservable => _changeSubCurrencySubject;

		public HavePointHeaderSubCurrencyViewModel(GameObject parentObject)
		{
			_changeSubCurrencySubject = new ReactiveProperty<int>();

			ConsumableCurrencyData.Instance.SubCurrency.Subscribe(x =>
			{
				_changeSubCurrencySubject.Value = x.Value;
			}).AddTo(parentObject);
		}
	}
}
