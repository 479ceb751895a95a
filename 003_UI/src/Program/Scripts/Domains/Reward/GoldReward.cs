/*
 * Reward for gold in which only the amount varies. The name is a fixed string, the icon id is
 * empty, grade is 1 and Type is Gold.
 */
namespace Program.Scripts.Domains.Reward
{
    public class GoldReward : IReward
    {
        private const string RewardName = "ゴールド";

        public GoldReward(int amount)
        {
            Amount = amount;
            IconID = string.Empty;
            Type = RewardType.Gold;
        }

        public string Name => RewardName;

        public int Amount { get; }

        public RewardType Type { get; }

        public string IconID { get; }

        public int Grade => 1;
    }
}
