/*
 * Reward used when no other kind applies, with a fixed name, amount 0, empty icon id, grade 1 and
 * Type None. RewardFactory returns it for unrecognized type strings.
 */
namespace Program.Scripts.Domains.Reward
{
    public class NoneReward : IReward
    {
        private const int NONE_NUMBER = 0;

        private const string NONE_NUMBER_RESOURCE = "";

        private const string NONE_NAME = "無し";

        public NoneReward()
        {
            Name = NONE_NAME;
            Amount = NONE_NUMBER;
            IconID = string.Empty;
            Type = RewardType.None;
        }

        public string Name { get; }

        public int Amount { get; }

        public string IconID { get; }

        public RewardType Type { get; }

        public int Grade => 1;
    }
}
