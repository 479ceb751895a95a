/*
 * One equipment row on the sale selection screen: it shows the equipment's effects and reports
 * clicks and its place in the current selection. A click pushes the equipment into the owner's
 * observer. The owner decides how the selection changes and sends the new list back through the
 * selected-list stream. That same stream drives this row's selection number and highlight, and the
 * gray-out of the thumbnail it creates. A long press opens a material popup for material
 * equipment, and the equipment detail page for anything else.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Equipment.New;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using Effect = Program.Scripts.Domains.Equipment.Effect;

namespace UI.Scripts.PageViewModels.Equipment.Sale
{
	public class SaleCommonEquipmentStatusViewModel : ICommonEquipmentStatusViewModel
	{
		/// <summary>
		/// Effect values get a leading plus; MakeValueString uses the percentage form when the
		/// effect is Multiple.
		/// </summary>
		private const string EFFECT_VALUE_FORMAT_NORMAL = "+{0}";
		private const string EFFECT_VALUE_FORMAT_PERCENTAGE = "+{0}%";

		private readonly Program.Scripts.Domains.Equipment.Equipment _equipment;
		/// <summary>
		/// Gets the equipment on each click; this class never changes the selection list itself.
		/// </summary>
		private readonly IObserver<Program.Scripts.Domains.Equipment.Equipment> _selectObserver;
		private readonly IObservable<List<Program.Scripts.Domains.Equipment.Equipment>> _selectedListObservable;

		/// <summary>
		/// Common popup id used both to fetch the popup transition and to listen for its button, so
		/// both calls must use the same value.
		/// </summary>
		private const int MATERIAL_EQUIPMENT_POPUP_ID = 65;
		/// <summary>
		/// Popup body: the equipment name on the first line, the group flavor text on the second.
		/// </summary>
		private const string MATERIAL_EQUIPMENT_POPUP_TEXT_FORMAT = "{0}\n{1}";

		public SaleCommonEquipmentStatusViewModel(
			Program.Scripts.Domains.Equipment.Equipment equipment,
			IObserver<Program.Scripts.Domains.Equipment.Equipment> selectObserver,
			IObservable<List<Program.Scripts.Domains.Equipment.Equipment>> selectedListObservable)
		{
			_equipment = equipment;
			_selectObserver = selectObserver;
			_selectedListObservable = selectedListObservable;
		}

		/// <summary>
		/// A new thumbnail view model is built on each read, sharing the selected-list stream so
		/// its gray-out follows the selection.
		/// </summary>
		public ICommonEquipmentThumbnailViewModel ThumbnailViewModel => new SaleSelectCommonEquipmentThumbnailViewModel(_equipment, _selectedListObservable);
		/// <summary>
		/// Observable.Return emits IsEquiped once as read now; later changes are not pushed.
		/// </summary>
		public IObservable<bool> ShowEquipIcon => Observable.Return(_equipment.IsEquiped);
		public string MainEffectName => _equipment.MainEffect;
		public string MainEffectUpwardValue => MakeValueString(_equipment.Main);
		public string SubEffectName => _equipment.SubEffect;
		public string SubEffectUpwardValue => MakeValueString(_equipment.Sub);
		public string RandomEffectName => _equipment.RandomEffect;
		public string RandomEffectUpwardValue => MakeValueString(_equipment.Random);

		/// <summary>
		/// Example: RawValue 15 with Multiple true gives "+15%", with Multiple false "+15".
		/// </summary>
		private string MakeValueString(Effect effect)
		{
			if (effect.Multiple)
			{
				return string.Format(EFFECT_VALUE_FORMAT_PERCENTAGE, effect.RawValue);
			}

			return string.Format(EFFECT_VALUE_FORMAT_NORMAL, effect.RawValue);
		}

		/// <summary>
		/// One-based position in the selection list, or 0 when not selected; e.g. third in the list
		/// gives 3.
		/// </summary>
		public IObservable<int> SelectNumber => _selectedListObservable.Select(x =>
		{
			if (!x.Contains(_equipment))
			{
				return 0;
			}

			return x.IndexOf(_equipment) + 1;
		});

		public IObservable<bool> IsSelect => _selectedListObservable.Select(x => x.Contains(_equipment));

		public void OnClick()
		{
			// The owner receives the equipment and decides whether it is added or removed.
			_selectObserver.OnNext(_equipment);
		}

		public void OnLongPress()
		{
			// The sound plays before either branch.
			SoundPlayer.Instance.PlayCommonSound(SoundTypeCommon.CommonSE4);

			if (_equipment.IsMaterial)
			{
				var popupTransition = PopupController.Instance.GetCommonPopupTransition(MATERIAL_EQUIPMENT_POPUP_ID);
				// Binds the material thumbnail into the popup's extra prefab when the popup builds
				// it.
				popupTransition.Config.BindForOtherPrefab = o => { o.GetComponent<CommonEquipmentThumbnail>().Bind(new MaterialEquipmentPopupCommonThumbnailViewModel(_equipment)); };
				popupTransition.Config.BodyText = string.Format(MATERIAL_EQUIPMENT_POPUP_TEXT_FORMAT, _equipment.Name, _equipment.Group.FlavorText);
				// Any button on the popup closes it; which button was pressed is ignored.
				PopupController.Instance.ObservableCommonPopupSelectButton(MATERIAL_EQUIPMENT_POPUP_ID).Subscribe(selectType =>
				{
					PopupController.Instance.CloseStartAsCoroutine();
				});
				// Returning here keeps the detail page from opening as well.
				return;
			}

			var transition = PopupController.Instance.GetTransition<Scripts.PageTransitions.Popup.SubPage.EquipmentDetailTransition>();
			transition.Bind(new EquipmentViewModel(_equipment,null));
			TransitionController.Instance.Transition(transition);
		}

		/// <summary>
		/// Fixed values for the sale list: no equipped-character image, name hidden, no remove
		/// button.
		/// </summary>
		public IObservable<string> EquipCharaResourceId => Observable.Return(string.Empty);
		public bool IsShowName => false;
		public string Name => _equipment.Name;
		public IObservable<bool> ShowRemove => Observable.Return(false);
	}
}
