using Program.Scripts.Utils;
namespace Program.Scripts.Domains.Guild.GuildSearch
{
    /// <summary>
    /// 活動時間のタイプ
    /// </summary>
    public enum ActivityTimeType
    {
        /// <summary>
        /// Unspecified sits below None at -1, so a loop or range check that starts from None leaves
        /// it out.
        /// </summary>
        Unspecified  = -1, //マスターでの独自定義のためMaxを持たずに変更しました
        None         = 0,  // Not
        Morning      = 1,  // 朝
        Afternoon    = 2,  // 昼
        Evening      = 3,  // 夕方
        Night        = 4,  // 夜
        Midnight     = 5,  // 深夜
    }
}
