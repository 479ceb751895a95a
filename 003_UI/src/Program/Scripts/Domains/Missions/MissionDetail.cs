/*
 * Describes one mission's type, text, deadline, reward and progress. The reward and status are
 * private and reachable only through getter methods, which read them on each call; no method here
 * reassigns them.
 */
using System;
using Program.Scripts.Domains.Reward;

namespace Program.Scripts.Domains.Missions
{
    public class MissionDetail
    {
        public MissionType MissionType { get; }
        public string Description { get; }
        public DateTime EndDate { get; }

        private IReward _reward;
        private MissionStatus _status;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ミッションタイプ</param>
        /// <param name="description">ミッションの説明</param>
        /// <param name="reward">ミッションの報酬</param>
        /// <param name="endDate">終了時刻</param>
        /// <param name="status">ミッションステータス</param>
        public MissionDetail(MissionType type, string description, IReward reward, DateTime endDate, MissionStatus status)
        {
            MissionType = type;
            Description = description;
            // Reward and status are kept by reference, and the getters read them afresh on each
            // call rather than caching values.
            _reward = reward;
            EndDate = endDate;
            _status = status;
        }

        public RewardType GetRewardType()
        {
            // The reward getters need a non-null reward, and the constructor does not check for
            // null.
            return _reward.Type;
        }

        public int GetRewardGrade()
        {
            return _reward.Grade;
        }

        /// <summary>
        /// ミッション報酬名の取得
        /// </summary>
        public string GetRewardName()
        {
            return _reward.Name;
        }

        /// <summary>
        /// ミッション報酬数の取得
        /// </summary>
        public int GetRewardAmount()
        {
            return _reward.Amount;
        }

        /// <summary>
        /// ミッション報酬アイコンIDの取得
        /// </summary>
        public string GetRewardIconID()
        {
            return _reward.IconID;
        }

        /// <summary>
        /// 達成状況の数字部分を取得
        /// </summary>
        public int GetAchievementCount()
        {
            // The current and target values come from the same status object; a mission at 3 of 5
            // returns 3 here and 5 from GetAchievementMaxCount.
            return _status.CurrentValue;
        }

        /// <summary>
        /// 達成条件の最大値を取得
        /// </summary>
        public int GetAchievementMaxCount()
        {
            return _status.TargetValue;
        }

        /// <summary>
        /// 受け取り状況
        /// </summary>
        public bool IsRecieved()
        {
            // Received and cleared are read from separate status flags, so each must be checked on
            // its own.
            return _status.IsRecieved;
        }

        /// <summary>
        /// CompleteかClear状態かどうか.
        /// </summary>
        public bool IsCleared()
        {
            return _status.IsCleared;
        }
    }
}
