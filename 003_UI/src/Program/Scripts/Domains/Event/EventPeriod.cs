/*
 * Event phases; Inactive is 0, so a default value reads as inactive rather than as the play or
 * loot period.
 */
namespace Program.Scripts.Domains.Event
{
    public enum EventPeriod
    {
        Inactive = 0,
        
        /// <summary>
        /// 開催期間（クエスト周回できる・報酬を受け取れない）
        /// </summary>
        PlayPeriod = 1,
        
        /// <summary>
        /// 報酬受け取り期間（クエストを周回できない・報酬を受け取れる）
        /// </summary>
        LootPeriod = 2,
    }
}
