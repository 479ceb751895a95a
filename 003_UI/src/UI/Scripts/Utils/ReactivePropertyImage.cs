/*
 * Image that shows the sprite loaded for each value of a ReactiveProperty.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Utils
{
	public class ReactivePropertyImage:Image
	{
		protected IDisposable _cancel;
		
		public void SetData<T>(ReactiveProperty<T> reactiveproperty, Func<T,IObservable<Sprite>> loadfunc)
		{
			reactiveproperty.Subscribe(delegate(T observ)
			{
				if (_cancel != null)
				{
					// Disposing the pending load keeps a slower, older load from overwriting the
					// sprite for the newer value.
					_cancel.Dispose();
				}
				_cancel = loadfunc(observ).Subscribe(delegate(Sprite sprite)
				{
					this.sprite = sprite;
					this.gameObject.SetActive(true);
					_cancel = null;
				}).AddTo(this.gameObject);

			}).AddTo(gameObject);
		}
	}
}
