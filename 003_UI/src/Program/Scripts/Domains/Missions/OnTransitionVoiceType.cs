namespace Program.Scripts.Domains.Missions
{
    /// <summary>
    /// Voice line kinds played on transition; implicit values from 0 mean declaration order fixes
    /// each number.
    /// </summary>
    public enum OnTransitionVoiceType
    {
        /// <summary>
        /// デイリー、ウィークリー完了台詞
        /// </summary>
        CompleteDailyAndWeekly,
        /// <summary>
        /// デイリー完了台詞
        /// </summary>
        CompleteDaily,
        /// <summary>
        /// ウィークリー完了台詞
        /// </summary>
        CompleteWeekly,
        /// <summary>
        /// 報酬獲得可能台詞
        /// </summary>
        Receivable,
        /// <summary>
        /// 報酬獲得不可台詞
        /// </summary>
        NotReceivable,
    }
}
