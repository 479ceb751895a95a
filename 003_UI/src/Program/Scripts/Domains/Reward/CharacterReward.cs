/*
 * Reward carrying a character's name, icon, grade, type and amount, with Type fixed to Character
 * by the constructor.
 */
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Domains.Reward
{
	public class CharacterReward : IReward
	{
	    public CharacterReward(int id, string name, string iconId, int grade, CharacterType unitType, int amount)
	    {
	        ID = id;
	        Name = name;
	        Amount = amount;
	        IconID = iconId;
	        Grade = grade;
	        UnitType = unitType;
	        Type = RewardType.Character;
	    }
	    
	    /// <summary>
	    /// With no access modifier this property is private, so only this class can read it.
	    /// </summary>
	    int ID { get; }

	    public string Name { get; }

	    public int Amount { get; }

	    public string IconID { get; }
	    
	    public int Grade { get; }
	    
	    /// <summary> キャラクター種類 </summary>
	    public CharacterType UnitType { get; }
	    
	    public RewardType Type { get; }
	}
}
