namespace Program.Scripts.Domains.Missions
{
    public enum ClearCondition
    {
        /// <summary>
        /// 進行中
        /// </summary>
        InProgress,
        /// <summary>
        /// 完了
        /// </summary>
        Completed,
        /// <summary>
        /// 受取済み
        /// </summary>
        RewardGot,
    }
}
