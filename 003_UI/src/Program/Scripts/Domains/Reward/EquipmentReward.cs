/*
 * Immutable reward record for one equipment piece: id, name, icon, grade, main effect type and
 * count. The constructor always sets Type to RewardType.Equipment, so callers cannot choose it.
 */
using Program.Scripts.Domains.Equipment;

namespace Program.Scripts.Domains.Reward
{
    public class EquipmentReward : IReward
    {
        public EquipmentReward(int id, string name, string iconId, int grade, EquipType equipmentType, int amount)
        {
            Id = id;
            Name = name;
            IconID = iconId;
            Amount = amount;
            Grade = grade;
            MainEffectType = equipmentType;
            Type = RewardType.Equipment;
        }

        public int Id { get; }

        public string Name { get; }

        public int Amount { get; }

        public string IconID { get; }

        public int Grade { get; }

        public EquipType MainEffectType { get; }

        public RewardType Type { get; }
    }
}
