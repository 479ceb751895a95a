using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UnityEngine;

namespace UI.Scripts.Common.InfiniteScroll.Limited
{
	/// <summary>
	/// An equipment list with parameters in an infinite scroll; newly got equipment is marked new.
	/// </summary>
	public class EquipmentStatusControllerLimited : ControllerLimitedBase<ICommonThumbnailEquipmentStatusViewModel>
	{
		private HashSet<int> _newUserEquipIDs = new HashSet<int>();

		public void Bind(List<ICommonThumbnailEquipmentStatusViewModel> equipments,
			List<Program.Scripts.Domains.Equipment.Equipment> newEquipments = null)
		{
			_newUserEquipIDs = newEquipments == null
				? new HashSet<int>()
				: new HashSet<int>(newEquipments.Select(equipment => equipment.UserEquipID));
			BindItems(equipments);
		}

		protected override void BindItem(GameObject obj, ICommonThumbnailEquipmentStatusViewModel viewModel)
		{
			// The list may be rebuilt while it is hidden (the enhance's confirmation hides it).
			var view = obj.GetComponentInChildren<CommonThumbnailEquipmentStatusView>(true);
			view.Bind(viewModel, _newUserEquipIDs.Contains(viewModel.UserEquipID));
			view.BindInputAction(viewModel);
		}

		protected override void UnbindItem(GameObject obj)
		{
			obj.GetComponentInChildren<CommonThumbnailEquipmentStatusView>(true).Unbind();
		}
	}
}
