/*
 * Thumbnail for equipment on the sale selection list. It grays out unselected items once the
 * shared selection list reaches its cap, and handles no input itself. Clicks and long presses are
 * handled by the status view model that creates it.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UniRx;

namespace UI.Scripts.PageViewModels.Equipment.Sale
{
	public class SaleSelectCommonEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
	{
		private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
		private readonly IObservable<List<Program.Scripts.Domains.Equipment.Equipment>> _selectListObservable;

		/// <summary>
		/// Upper limit on how many equipment can be selected for sale.
		/// </summary>
		private const int MAXIMAM_SELECT_EQUIPMENT = 10;

		public SaleSelectCommonEquipmentThumbnailViewModel(
			Program.Scripts.Domains.Equipment.Equipment equipment, 
			IObservable<List<Program.Scripts.Domains.Equipment.Equipment>> selectListObservable)
		{
			_equipment = equipment;
			_selectListObservable = selectListObservable;
		}
		
		public int EquipmentLevel => _equipment.CurrentLevel;
		public bool IsGradeDisplay => true;
		public int Grade => _equipment.Grade;
		public EquipType TypeId => _equipment.TypeId;
		public bool IsNew => _equipment.IsNew;
		public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;

		/// <summary>
		/// Example: with 10 selected, any equipment not in the list is grayed, while the ten
		/// selected stay normal; with 9 selected, nothing is grayed.
		/// </summary>
		public IObservable<bool> IsGrayOuted => _selectListObservable.Select(x => x.Count >= MAXIMAM_SELECT_EQUIPMENT && !x.Contains(_equipment));

		/// <summary>
		/// Not touchable; all input goes through SaleCommonEquipmentStatusViewModel.
		/// </summary>
		public bool IsTouchable => false;
		public string EquipmentResourceID => _equipment.EquipmentResourceId;

		public void OnClick()
		{
			
		}

		public void OnLongPress()
		{

		}
	}
}
