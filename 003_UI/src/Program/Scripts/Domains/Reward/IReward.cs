/*
 * Read-only reward view: name, int amount, icon ID string, int grade and RewardType.
 */
namespace Program.Scripts.Domains.Reward
{
    public interface IReward
    {
        string Name { get; }
        int Amount { get; }
        string IconID { get; }
        int Grade { get; }
        RewardType Type { get; }
    }
}
