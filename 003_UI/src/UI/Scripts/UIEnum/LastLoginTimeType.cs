/*
 * Display names are format strings. All but NowTime hold a {0} slot for the elapsed count, so
 * MinutesAgo with 5 gives 5分前.
 */
namespace UI.Scripts.UIEnum {
    public enum LastLoginTimeType
    {
        [Program.Scripts.Utils.Display(Name = "ログイン中")]
        NowTime,
        [Program.Scripts.Utils.Display(Name = "{0}分前")]
        MinutesAgo,
        [Program.Scripts.Utils.Display(Name = "{0}時間前")]
        HoursAgo,
        [Program.Scripts.Utils.Display(Name = "{0}日前")]
        DaysAgo,
        [Program.Scripts.Utils.Display(Name = "{0}日以上")]
        LongTimeAgo
    }
}
