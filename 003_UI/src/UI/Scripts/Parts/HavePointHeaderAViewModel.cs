/*
 * Mirrors the main currency, sub currency and gold streams from MyData.CurrencyData into reactive
 * properties. These expose both the latest value and a change stream. The main currency reads
 * TotalAmount, while the other two read Value. All source subscriptions are disposed with
 * parentObject, not with this object.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Common;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
	public class HavePointHeaderAViewModel : IHavePointHeaderAViewModel, IHavePointHeaderGoldViewModel
	{
		private readonly ReactiveProperty<int> _mainCurrencyCount = new ReactiveProperty<int>();
		public int MainCurrencyCount => _mainCurrencyCount.Value;

		private readonly ReactiveProperty<int> _subCurrencyCount = new ReactiveProperty<int>();
		public int SubCurrencyCount => _subCurrencyCount.Value;

		private readonly ReactiveProperty<int> _goldCount = new ReactiveProperty<int>();
		public int GoldCount => _goldCount.Value;

		/// <summary>
		/// ReactiveProperty replays its current value to each new subscriber, so views show the
		/// amount as soon as they bind.
		/// </summary>
		public IObservable<int> ChangeMainCurrencyAsObservable => _mainCurrencyCount;
		public IObservable<int> ChangeSubCurrencyAsObservable => _subCurrencyCount;
		public IObservable<int> ChangeGoldAsObservable => _goldCount;

		public HavePointHeaderAViewModel(GameObject parentObject)
		{
			MyData.CurrencyData.MainCurrency
				.Subscribe(x =>
				{
					_mainCurrencyCount.Value = x.TotalAmount;
				})
				.AddTo(parentObject);

			MyData.CurrencyData.SubCurrency
				.Subscribe(x =>
				{
					_subCurrencyCount.Value = x.Value;
				})
				.AddTo(parentObject);

			MyData.CurrencyData.Gold
				.Subscribe(x =>
				{
					_goldCount.Value = x.Value;
				})
				.AddTo(parentObject);
		}
	}
}
