/*
 * Feeds the base's reused scroll items with equipment thumbnails, all shown in the one library
 * mode chosen at Bind.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UnityEngine;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	/// <summary>
	/// An equipment thumbnail list in an infinite scroll.
	/// </summary>
	public class EquipmentThumbnailControllerLimited : ControllerLimitedBase<ICommonEquipmentThumbnailViewModel>
	{
		private bool _isLibrary;

		public void Bind(List<ICommonEquipmentThumbnailViewModel> equipments, bool isLibrary = false)
		{
			// Set before BindItems, so every item bound from the list's first setup on reads the
			// new value, including items rebound while scrolling.
			_isLibrary = isLibrary;
			BindItems(equipments);
		}

		protected override void BindItem(GameObject obj, ICommonEquipmentThumbnailViewModel viewModel)
		{
			obj.GetComponentInChildren<CommonEquipmentThumbnail>().Bind(viewModel, _isLibrary);
		}

		protected override void UnbindItem(GameObject obj)
		{
			obj.GetComponentInChildren<CommonEquipmentThumbnail>().Unbind();
		}
	}
}
