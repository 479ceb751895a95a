/*
 * Wraps an HTML-style colour string that is parsed once at construction and converts implicitly to
 * Color. An unparsable string logs a warning and keeps whatever the parser wrote out.
 */
using UnityEngine;

namespace UI.Scripts.Common
{
	public class HtmlColor
	{
		private readonly Color _color;

		public HtmlColor(string rrggbb)
		{
			_color = toColor(rrggbb);
		}

		private Color toColor(string rrggbb)
		{
			var color = new Color();
			if (!ColorUtility.TryParseHtmlString(rrggbb, out color))
			{
				Debug.LogWarning("Unknown color code... " + rrggbb);
			}

			return color;
		}

		public static implicit operator Color(HtmlColor from)
		{
			return from._color;
		}
	}
}
