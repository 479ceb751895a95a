namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// One achievement condition.
    /// </summary>
    public interface IAchievementViewModel
    {
        /// <summary>
        /// 達成状況
        /// </summary>
        bool IsAchieved { get; }

        /// <summary>
        /// 達成条件名称
        /// </summary>
        string Name { get; }
    }
}
