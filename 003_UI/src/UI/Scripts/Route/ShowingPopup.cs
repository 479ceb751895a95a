/*
 * Holds an open popup's transition, an optional filter colour and whether clicking the filter
 * closes it; only the transition cannot be changed.
 */
using UI.Scripts.PageTransitions;
using UnityEngine;
namespace UI.Scripts.Route
{
	public class ShowingPopup
	{
		public ShowingPopup(PopupTransition popupTransition, Color? filterColor, bool isFilterClickClose)
		{
			PopupTransition = popupTransition;
			FilterColor = filterColor;
			IsFilterClickClose = isFilterClickClose;
		}
		public PopupTransition PopupTransition { get; }
		public Color? FilterColor { get; set; }
		public bool IsFilterClickClose { get; set; }
	}
}
