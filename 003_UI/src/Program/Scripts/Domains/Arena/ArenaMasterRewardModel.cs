/*
 * Implements IArenaMasterRewardModel with get-only properties holding the int-keyed bonus-rate
 * dictionary and the reward sequence exactly as passed in.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Arena
{
    public class ArenaMasterRewardModel:IArenaMasterRewardModel
    {
        public ArenaMasterRewardModel(
            Dictionary<int, float> rankingBonusRates, 
            IEnumerable<IArenaRewardModel> rewards)
        {
            RankingBonusRates = rankingBonusRates;
            Rewards = rewards;
        }

        public Dictionary<int, float> RankingBonusRates { get; }

        public IEnumerable<IArenaRewardModel> Rewards { get; }
    }
}
