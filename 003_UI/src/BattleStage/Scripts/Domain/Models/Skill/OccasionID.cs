/*
 * Numbers each action occasion with an int ID drawn from a static counter.
 */
namespace BattleStage.Scripts.Domain.Models.Skill
{
    /// <summary>
    /// ターン制御・ターン制御でのアタック・アクションの機会用ID(ターン制御システムでの各キャラクターの行動機会(アクション)に対して発番されるID)
    /// </summary>
    public class OccasionID : IntIDValueObject
    {
        internal OccasionID(int occasionID) : base(occasionID) { }

        internal static OccasionID New()
        {
            // Post-increment means the first ID is 1, the next is 2, and so on, with one counter
            // for every occasion.
            return new OccasionID(_autoIncriment++);
        }

        public OccasionID Clone()
        {
            return new OccasionID(Value);
        }

        #region static
        private static int _autoIncriment = 1;

        #endregion
    }
}
