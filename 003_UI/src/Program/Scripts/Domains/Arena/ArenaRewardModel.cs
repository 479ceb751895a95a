/*
 * Describes the currency reward for one arena class. It is identified by an optional RewardID and
 * holds two currency amounts.
 */
namespace Program.Scripts.Domains.Arena
{
    public class ArenaRewardModel : IArenaRewardModel
    {
        public ArenaRewardModel(
            RewardID rewardID,
            ClassID classId, 
            ClassName className, 
            int virtualCurrencyAmount, 
            int subCurrencyAmount)
        {
            RewardID = rewardID;
            ClassID = classId;
            ClassName = className;
            VirtualCurrencyAmount = virtualCurrencyAmount;
            SubCurrencyAmount = subCurrencyAmount;
        }
        /// <summary>
        /// This overload leaves RewardID null, so callers must not compare or read RewardID.Value
        /// on rewards built this way.
        /// </summary>
        public ArenaRewardModel(
            ClassID classId,
            ClassName className,
            int virtualCurrencyAmount,
            int subCurrencyAmount)
        {
            ClassID = classId;
            ClassName = className;
            VirtualCurrencyAmount = virtualCurrencyAmount;
            SubCurrencyAmount = subCurrencyAmount;
        }

        public RewardID RewardID { get; }
        public ClassID ClassID { get; }
        public ClassName ClassName { get; }
        public int VirtualCurrencyAmount { get; }
        public int SubCurrencyAmount { get; }
    }

}
