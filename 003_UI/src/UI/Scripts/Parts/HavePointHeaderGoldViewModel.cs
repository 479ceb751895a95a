/*
 * Forwards ConsumableCurrencyData.Instance.Gold into a ReactiveProperty for views. The source
 * subscription lives as long as parentObject, and only changed values are passed on.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderGoldViewModel : IHavePointHeaderGoldViewModel
	{
		private readonly ReactiveProperty<int> _changeGoldSubject;
		public IObservable<int> ChangeGoldAsObservable => _changeGoldSubject;

		public HavePointHeaderGoldViewModel(GameObject parentObject)
		{
			_changeGoldSubject = new ReactiveProperty<int>();

			ConsumableCurrencyData.Instance.Gold.Subscribe(x =>
			{
				_changeGoldSubject.Value = x.Value;
			}).AddTo(parentObject);
		}
	}
}
