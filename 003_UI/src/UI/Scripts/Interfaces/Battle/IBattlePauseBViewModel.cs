namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Pause screen B, showing loot, achievements and a warning that drops will be lost.
    /// </summary>
    public interface IBattlePauseBViewModel
    {
        /// <summary>
        /// ドロップ消失警告
        /// </summary>
        IWarningDropLostViewModel DropLostViewModel { get; }

        /// <summary>
        /// 戦利品獲得数
        /// </summary>
        IAcquiredItemAmountViewModel ItemAmountViewModel { get; }

        /// <summary>
        /// 達成条件1
        /// </summary>
        IAchievementViewModel FirstAchievement { get; }

        /// <summary>
        /// 達成条件2
        /// </summary>
        IAchievementViewModel SecondAchievement { get; }

        /// <summary>
        /// 達成条件3
        /// </summary>
        IAchievementViewModel ThirdAchievement { get; }

        /// <summary>
        /// バトル中断ボタン押下時
        /// </summary>
        void OnClickRetireButton();

        /// <summary>
        /// バトル再開ボタン押下時
        /// </summary>
        void OnClickResumeButton();

        /// <summary>
        /// 設定ボタン押下時
        /// </summary>
        void OnClickConfigButton();
    }
}
