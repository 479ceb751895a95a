/*
 * Fronts the equipment repository for owned equipment: fetching the list, marking equipment as
 * seen, toggling lock state and posting an enhancement with material equipment. Only the list
 * fetch has a side effect here, because each list it emits is also written into
 * HavingData.Instance. The instance is created lazily on first access.
 */
using Program.Scripts.Domains.Equipment;
using UniRx;
using Program.Scripts.Domains.MyData;

namespace Program.Scripts.Components.Equipment
{
	public class HavingEquipmentComponent
	{
		private static HavingEquipmentComponent _instance;

		private readonly IEquipmentRepository _repository;

		private HavingEquipmentComponent(IEquipmentRepository repository)
		{
			_repository = repository;
		}

		public static HavingEquipmentComponent Instance
		{
			get
			{
				if (_instance != null)
				{
					return _instance;
				}

				_instance = new HavingEquipmentComponent(EquipmentRepository.GetInstance());

				return _instance;
			}
		}

		public IObservable<Domains.Equipment.Equipments> GetEquipmentList()
		{
			// The Do runs only as results arrive during subscription, so HavingData is not updated
			// unless the caller subscribes.
			return _repository.GetEquipmentList()
				.Do(equipments => HavingData.Instance.UpdateEquipmentList(equipments));
		}

		public IObservable<UniRx.Unit> SeeEquipments(Equipments equipments)
		{
			return _repository.SeeEquipments(equipments);
		}

		//ロック状態の更新
		public IObservable<Domains.Equipment.Equipment> UpdateLockStatement(int userEquipID, bool isLock){
			return _repository.UpdateLockStatement (userEquipID, isLock);
		}

		public IObservable<IEnhancementEquipmentResult> PostEnhance(Domains.Equipment.Equipment equipment, System.Collections.Generic.IEnumerable<Domains.Equipment.Equipment> materialEquipments){
			return _repository.PostEnhance (equipment, materialEquipments);
		}

	}
}
