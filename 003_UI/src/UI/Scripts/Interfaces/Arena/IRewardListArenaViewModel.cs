/*
 * Arena reward table: six icon ID slots and six float reward multipliers, each numbered 1 to 6,
 * plus an array of per-class reward models.
 */
using UI.Scripts.Interfaces.Common;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IRewardListArenaViewModel
    {
        /// <summary>
        /// The slots are separate properties rather than an array, so adding a tier means adding
        /// members here and in every implementation.
        /// </summary>
        int RewardRankingIconID1 { get; }
        int RewardRankingIconID2 { get; }
        int RewardRankingIconID3 { get; }
        int RewardRankingIconID4 { get; }
        int RewardRankingIconID5 { get; }
        int RewardRankingIconID6 { get; }
        float RewardMagnification1 { get; }
        float RewardMagnification2 { get; }
        float RewardMagnification3 { get; }
        float RewardMagnification4 { get; }
        float RewardMagnification5 { get; }
        float RewardMagnification6 { get; }
        IClassRewardViewModel[] ClassRewardViewModels { get; }
    }
}
