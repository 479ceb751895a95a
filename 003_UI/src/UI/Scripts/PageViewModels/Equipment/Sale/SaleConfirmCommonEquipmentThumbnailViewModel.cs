/*
 * Thumbnail for one equipment on the sale confirmation list. Its display values are read straight
 * from the equipment and are never grayed out. A click does nothing. A long press plays a sound,
 * then opens a common popup with a material thumbnail for material equipment, or the equipment
 * detail page for anything else.
 */
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Equipment.Sale
{
	public class SaleConfirmCommonEquipmentThumbnailViewModel : ICommonEquipmentThumbnailViewModel
	{
		/// <summary>
		/// Common popup id shared by the transition lookup and the button subscription below.
		/// </summary>
		private const int MATERIAL_EQUIPMENT_POPUP_ID = 65;
		private const string MATERIAL_EQUIPMENT_POPUP_TEXT_FORMAT = "{0}\n{1}";
		
		private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;

		public SaleConfirmCommonEquipmentThumbnailViewModel(Program.Scripts.Domains.Equipment.Equipment equipment)
		{
			_equipment = equipment;
		}
		
		public int EquipmentLevel => _equipment.CurrentLevel;
		public bool IsGradeDisplay => true;
		public int Grade => _equipment.Grade;
		public EquipType TypeId => _equipment.TypeId;
		public bool IsNew => _equipment.IsNew;
		public IObservable<bool> IsLockObservable => _equipment.IsLockObservable;
		/// <summary>
		/// Always emits false, so no item on the confirmation list is grayed out.
		/// </summary>
		public IObservable<bool> IsGrayOuted => new BoolReactiveProperty(false);

		/// <summary>
		/// Reported as touchable, unlike the selection thumbnail, which returns false.
		/// </summary>
		public bool IsTouchable => true;
		public string EquipmentResourceID => _equipment.EquipmentResourceId;

		/// <summary>
		/// Taps are ignored; only a long press acts.
		/// </summary>
		public void OnClick()
		{
		}

		public void OnLongPress()
		{
			SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);

			if (_equipment.IsMaterial)
			{
				var transition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_EQUIPMENT_POPUP_ID);
				// Fills the popup's extra prefab with a material thumbnail when the popup builds
				// it.
				transition.Config.BindForOtherPrefab = o => { o.GetComponent<CommonEquipmentThumbnail>().Bind(new MaterialEquipmentPopupCommonThumbnailViewModel(_equipment)); };
				transition.Config.BodyText = string.Format(MATERIAL_EQUIPMENT_POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
				// Any button on the popup starts its close; the button type is not checked.
				PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_EQUIPMENT_POPUP_ID).Subscribe(selectType =>
				{
					PopupController.Instance.CloseStartAsCoroutine();
				});
				// Material equipment stops here, so the detail page never opens for it.
				return;
			}
			
			var popupViewModel = new EquipmentViewModel(_equipment, null);
			var popupTransition = PopupController.Instance.GetTransition<PageTransitions.Popup.SubPage.EquipmentDetailTransition>();
			popupTransition.Bind(popupViewModel);
			TransitionController.Instance.Transition(popupTransition);
		}
	}
}
