/*
 * Carries arena reward display data: six ranking icon IDs, six reward magnifications and an array
 * of class reward view models. The constructor sets every value once, and because all setters are
 * private they can only be read afterwards.
 */
using UI.Scripts.Interfaces.Arena;
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.PageViewModels.Arena
{
    public class RewardListArenaViewModel : IRewardListArenaViewModel
    {
        /// <summary>
        /// Arguments are stored by position, the Nth icon ID in RewardRankingIconIDN and the Nth
        /// magnification in RewardMagnificationN, with no range or null checks on any of them.
        /// </summary>
        public RewardListArenaViewModel(int rewardRankingIconID1, int rewardRankingIconID2, int rewardRankingIconID3, int rewardRankingIconID4, int rewardRankingIconID5, int rewardRankingIconID6, float rewardMagnification1, float rewardMagnification2, float rewardMagnification3, float rewardMagnification4, float rewardMagnification5, float rewardMagnification6, IClassRewardViewModel[] classRewardViewModels)
        {
            RewardRankingIconID1 = rewardRankingIconID1;
            RewardRankingIconID2 = rewardRankingIconID2;
            RewardRankingIconID3 = rewardRankingIconID3;
            RewardRankingIconID4 = rewardRankingIconID4;
            RewardRankingIconID5 = rewardRankingIconID5;
            RewardRankingIconID6 = rewardRankingIconID6;
            RewardMagnification1 = rewardMagnification1;
            RewardMagnification2 = rewardMagnification2;
            RewardMagnification3 = rewardMagnification3;
            RewardMagnification4 = rewardMagnification4;
            RewardMagnification5 = rewardMagnification5;
            RewardMagnification6 = rewardMagnification6;
            ClassRewardViewModels = classRewardViewModels;
        }

        public int RewardRankingIconID1 { get; private set; }

        public int RewardRankingIconID2 { get; private set; }

        public int RewardRankingIconID3 { get; private set; }

        public int RewardRankingIconID4 { get; private set; }

        public int RewardRankingIconID5 { get; private set; }

        public int RewardRankingIconID6 { get; private set; }

        public float RewardMagnification1 { get; private set; }

        public float RewardMagnification2 { get; private set; }

        public float RewardMagnification3 { get; private set; }

        public float RewardMagnification4 { get; private set; }

        public float RewardMagnification5 { get; private set; }

        public float RewardMagnification6 { get; private set; }

        /// <summary>
        /// Holds the caller's array reference rather than a copy, so later changes to that array's
        /// elements show through this property.
        /// </summary>
        public IClassRewardViewModel[] ClassRewardViewModels { get; private set; }
    }
}
