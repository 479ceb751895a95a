/*
 * Tints every child Graphic gray or white to follow a serialized reactive flag, which
 * SetGrayOutMode sets.
 */
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
	public class GrayOuter : MonoBehaviour
	{
		[SerializeField] private BoolReactiveProperty IsGrayOut;
		private Graphic[] _graphics;
		
		private bool _isValidSettedImageOnly;

		public void SetGrayOutMode(bool isGrayOut)
		{
			IsGrayOut.Value = isGrayOut;
		}

		public void SetValidSettedImageOnly(bool isValid)
		{
			_isValidSettedImageOnly = isValid;
		}

		private Color GetColor(bool isGrayOut)
		{
			return isGrayOut ? Color.gray : Color.white;
		}

		private void UpdateGrayOutMode(bool isGrayOut)
		{
			var color = GetColor(isGrayOut);
			foreach (var graphic in _graphics)
			{
				// In this mode only objects holding an Image with a sprite are recolored.
				if (_isValidSettedImageOnly)
				{
					var image = graphic.gameObject.GetComponent<Image>();
					if (image == null || image.sprite == null)
					{
						continue;
					}
				}
				graphic.color = color;
			}
		}

		private void Awake()
		{
			// Cached once, including inactive children; Graphics added afterwards are not tinted.
			_graphics = GetComponentsInChildren<Graphic>(true);
		}

		private void Start()
		{
			// Subscribing emits the current flag, so the initial tint is applied here; setting an
			// equal value later does not repaint.
			IsGrayOut.Subscribe(UpdateGrayOutMode).AddTo(this);
		}
	}
}
