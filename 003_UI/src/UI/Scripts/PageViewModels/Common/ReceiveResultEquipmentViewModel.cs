/*
 * Adapts an equipment record and a received count into the result and thumbnail view models,
 * returning itself from ThumbnailViewModel. Name, effects, grade, type and IDs come from the
 * record. Level is 0, rarity is None, and the entry is never locked, new, grayed out or touchable.
 */
namespace UI.Scripts.PageViewModels.Common
{
    using BattleStage.Scripts.Domain.Item;
    using Program.Scripts.Domains.Equipment;
	using UI.Scripts.Interfaces.Common;
	using UI.Scripts.Interfaces.Equipment;
    using UniRx;

	public class ReceiveResultEquipmentViewModel : IResultEquipmentViewModel, ICommonEquipmentThumbnailViewModel
	{
		private readonly Equipment _equipment;
		public ReceiveResultEquipmentViewModel(Equipment equipment, int gotCount)
		{
			this._equipment = equipment;
			this.GotCount = gotCount;
		}
		public DropItemRarity Rarity{ get { return DropItemRarity.None; } }
		public string EquipmentName{ get { return this._equipment.Name; } }
		public int GotCount { get; }
		public string MainEffectName{ get { return this._equipment.MainEffect; } }
		/// <summary>
		/// Each effect value is the RawValue of its effect slot (Main, Sub, Random) and pairs with
		/// the matching name property.
		/// </summary>
		public int MainEffectValue{ get { return this._equipment.Main.RawValue; } }

		public string SubEffectName{ get { return this._equipment.SubEffect; } }
		public int SubEffectValue{ get { return this._equipment.Sub.RawValue; } }

		public string RandomEffectName{ get { return this._equipment.RandomEffect; } }
		public int RandomEffectValue { get { return this._equipment.Random.RawValue; } }

		public ICommonEquipmentThumbnailViewModel ThumbnailViewModel{ get { return this; } }

		public int EquipmentID{ get { return this._equipment.EquipmentID; } }
		
		public int EquipmentLevel{ get { return 0; } }

		/// <summary>
		/// These stay false. They give the observable lock and gray-out members a live stream that
		/// emits false to each subscriber.
		/// </summary>
		readonly BoolReactiveProperty _isLock = new BoolReactiveProperty(false);
		readonly BoolReactiveProperty _isGrayOuted = new BoolReactiveProperty(false);

		public bool IsGradeDisplay{ get { return true; } }

		public int Grade{ get { return this._equipment.Grade; } }

		public EquipType TypeId{ get { return this._equipment.TypeId; } }

		public bool IsLock{ get { return false; } }

		public IObservable<bool> IsLockObservable{ get { return this._isLock; } }

		public IObservable<bool> IsGrayOuted{ get { return this._isGrayOuted; } }

		public bool IsNew{ get { return false; } }
		public bool IsTouchable { get { return false; } }
		public string EquipmentResourceID{ get { return this._equipment.EquipmentResourceId; } }

		/// <summary>
		/// Click handlers are empty, consistent with IsTouchable being false.
		/// </summary>
		public void OnClick()
		{
			return;
		}
		public void OnLongPress()
		{
			return;
		}
	}
}
