using System.Collections.Generic;
using Program.Scripts.Domains.Battle;
using UniRx;

namespace Program.Scripts.Domains.Arena
{
    /// <summary>
    /// Arena server access. GetMatches returns the ProgressID that EndMatch later takes as matchID.
    /// ClaimArenaReward takes a plain int, while reward models expose a RewardID.
    /// ClearArenaStatusCache drops the cached status, so the next GetArenaStatus reads it again.
    /// </summary>
    public interface IArenaRepository
    {
        /// <summary>
        /// Arenaの情報取得
        /// </summary>
        /// <returns>Arenaの情報</returns>
        IObservable<Arena> GetInformation();
        /// <summary>
        /// プレイヤー情報取得
        /// </summary>
        /// <returns>階級名や順位等はここから取得する</returns>
        IObservable<ArenaParsonalModel> GetArenaStatus();

        /// <summary>
        /// ランキング一覧取得
        /// </summary>
        /// <returns>ランキング一覧情報</returns>
        IObservable<ArenaMainRankingModel> GetArenaRanking();

        /// <summary>
        /// 階級ごとの報酬情報取得
        /// </summary>
        /// <returns>報酬情報</returns>
        IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward();

        /// <summary>
        /// Arenaマスターに登録されている情報を取得する
        /// </summary>
        IObservable<IArenaMasterRewardModel> GetArenaMasterReward();

        /// <summary>
        /// Match対戦情報取得
        /// </summary>
        /// <returns>BattleID</returns>
        IObservable<ProgressID> GetMatches();

        /// <summary>
        /// Match対戦終了
        /// </summary>
        /// <param name="matchID">MatchID</param>
        /// <param name="result">対戦結果</param>
        /// <returns>結果モデルを受け取る</returns>
        IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result);

        /// <summary>
        /// 獲得報酬を取得する
        /// </summary>
        IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID);

        /// <summary>
        /// ArenaStatusのキャッシュを削除する
        /// </summary>
        void ClearArenaStatusCache();
    }
}
