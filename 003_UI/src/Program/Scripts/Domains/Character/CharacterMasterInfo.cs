/*
 * Holds the fixed master values of one character: its identifiers, world, name and crown name,
 * type, grade, the four base stats and a count. Every property has a private setter and is
 * assigned only in the constructor, so other code can only read an instance.
 */
using Program.Scripts.Domains.Character.Flavor;

namespace Program.Scripts.Domains.Character
{
	/// <summary>
	/// マスターのキャラクター情報クラス
	/// </summary>
	public class CharacterMasterInfo
	{

		public ID CharacterID { get; private set; }
	
		public ResourceID ResourceID { get; private set; }

		public int WorldID { get; private set; }

		public string Name { get; private set; }
	
		public Eponym CrownName { get; private set; }
	
		public CharacterType CharacterType { get; private set; }

		public int Grade { get; private set; }

		public int Hp { get; private set; }

		public int Attack { get; private set; }

		public int Defense { get; private set; }

		public int Agility { get; private set; }
		
		public int Count { get; private set; }
	
		/// <summary>
		/// Stores each argument as given, with no checks or defaults.
		/// </summary>
		public CharacterMasterInfo(ID characterID, ResourceID resourceID, int worldId, string name, Eponym crownName, CharacterType characterType, int grade, int hp, int attack, int defense, int agility, int count)
		{
			CharacterID = characterID;
			ResourceID = resourceID;
			WorldID = worldId;
			Name = name;
			CrownName = crownName;
			CharacterType = characterType;
			Grade = grade;
			Hp = hp;
			Attack = attack;
			Defense = defense;
			Agility = agility;
			Count = count;
		}
	}
}
