/*
 * Feeds the base's reused scroll items with the newer status cards: Bind passes the list to the
 * base, which binds each item in range and unbinds each item past the end before hiding it.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment.New;
using UI.Scripts.Parts.Equipment;
using UnityEngine;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	/// <summary>
	/// An equipment list of the newer status cards in an infinite scroll.
	/// </summary>
	public class EquipmentStatusControllerLimitedNew : ControllerLimitedBase<ICommonEquipmentStatusViewModel>
	{
		public void Bind(List<ICommonEquipmentStatusViewModel> equipments)
		{
			BindItems(equipments);
		}

		protected override void BindItem(GameObject obj, ICommonEquipmentStatusViewModel viewModel)
		{
			obj.GetComponentInChildren<CommonEquipmentStatusView>().Bind(viewModel);
		}

		protected override void UnbindItem(GameObject obj)
		{
			// The base calls this while the item is still active, so the card is found without
			// searching inactive children.
			obj.GetComponentInChildren<CommonEquipmentStatusView>().Unbind();
		}
	}
}
