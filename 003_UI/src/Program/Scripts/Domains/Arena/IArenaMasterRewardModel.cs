using System.Collections.Generic;

namespace Program.Scripts.Domains.Arena
{
    /// <summary>
    /// 報酬マスターモデルのインターフェース
    /// </summary>
    public interface IArenaMasterRewardModel
    {
        /// <summary>
        /// Key：Rank Value：ステータスに乗る補正値
        /// </summary>
        Dictionary<int, float> RankingBonusRates { get; }

        /// <summary>
        /// 階級ごとの報酬情報
        /// </summary>
        IEnumerable<IArenaRewardModel> Rewards { get; }
    }
}
