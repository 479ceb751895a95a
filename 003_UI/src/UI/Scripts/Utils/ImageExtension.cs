/*
 * Loads a sprite into an Image from an observable and shows it, hiding the Image's object on
 * error; the subscription ends with the given GameObject.
 */
using System;
using UI.Scripts.Interfaces;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Utils
{
	public static class ImageExtension
	{
		public static void LoadImage(this Image image, IObservable<Sprite> loadSprite, GameObject gameObject)
		{
			loadSprite.Subscribe(delegate(Sprite sprite) { SetImage(image, sprite); }, delegate(Exception ex) { image.gameObject.SetActive(false); }).AddTo(gameObject);
		}

		private static void SetImage(Image image, Sprite sprite)
		{
			image.sprite = sprite;
			image.gameObject.SetActive(true);
			image.enabled = true;
		}
	}
}
