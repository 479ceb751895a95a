/*
 * Reward for a generic item with id, name, count, icon and grade. Grade defaults to 1 and Type
 * defaults to Item, but a caller may pass another RewardType to the constructor.
 */
namespace Program.Scripts.Domains.Reward
{
    public class ItemReward : IReward
    {
        public ItemReward(int id, string name, int amount, string iconId,
            int grade = 1, RewardType type = RewardType.Item)
        {
            ID = id;
            Name = name;
            IconID = iconId;
            Amount = amount;
            Grade = grade;
            Type = type;
        }

        public int ID { get; }

        public string Name { get; }

        public int Amount { get; }

        public string IconID { get; }

        public RewardType Type { get; }

        public int Grade { get; }
    }
}
