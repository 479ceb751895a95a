/*
 * Abstract icon bases that load a sprite by subclass resource ID into the Image on the same
 * object. The first uses the header currency loader and the second the "other" icon loader.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
	[RequireComponent(typeof(Image))]
	public abstract class HeaderCurrencyIconViewBase : MonoBehaviour
	{
		protected abstract string _resourceID { get; }

		/// <summary>
		/// This reloads on every enable; the subscription is not tied to this component.
		/// </summary>
		public void OnEnable()
		{
			CommonIconLoader.LoadHeaderCurrencyIconImage(_resourceID).Subscribe(
				sprite => { GetComponent<Image>().sprite = sprite; }
			);
		}
	}

	[RequireComponent(typeof(Image))]
	public abstract class HeaderCurrencyIconViewOtheBase : MonoBehaviour
	{
		protected abstract string _resourceID { get; }

		public void OnEnable()
		{
			CommonIconLoader.LoadOtherIconImage(_resourceID).Subscribe(
				sprite => { GetComponent<Image>().sprite = sprite; }
			);
		}
	}
}
