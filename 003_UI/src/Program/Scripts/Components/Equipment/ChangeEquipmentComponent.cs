/*
 * Passes requests to attach or detach equipment for a unit through to the character repository and
 * returns the repository's observable of the updated character. The single instance is built
 * eagerly in the static constructor from CharacterRepository.GetInstance(), so Instance always
 * returns that same object.
 */
using UniRx;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Components.Equipment
{
	public class ChangeEquipmentComponent{

		private static ChangeEquipmentComponent _instance;

		private readonly ICharacterRepository _repository;

		static ChangeEquipmentComponent()
		{
			_instance = new ChangeEquipmentComponent(CharacterRepository.GetInstance());
		}

		private ChangeEquipmentComponent(ICharacterRepository repository)
		{
			_repository = repository;
		}

		public static ChangeEquipmentComponent Instance
		{
			get
			{
				return _instance;
			}
		}

		public IObservable<Program.Scripts.Domains.Character.Character> AttachEquipment(ID unitID, int equipmentID)
		{
			return _repository.AttachEquipment (unitID, equipmentID);
		}

		public IObservable<Program.Scripts.Domains.Character.Character> DetachEquipment(ID unitID, int equipmentID)
		{
			return _repository.DetachEquipment (unitID, equipmentID);
		}
	}
}
