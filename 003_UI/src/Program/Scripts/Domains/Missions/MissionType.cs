/*
 * Five mission kinds, each with a Japanese Display Name label; their implicit values run from
 * Daily = 0 to Beginner = 4.
 */
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Missions
{
    public enum MissionType
    {
        [Display(Name = "デイリーミッション")]
        Daily,
        [Display(Name = "ウィークリーミッション")]
        Weekly,
        [Display(Name = "累積型イベントミッション")]
        CumulativeEvent,
        [Display(Name = "イベントデイリーミッション")]
        EventDaily,
        [Display(Name = "初心者ミッション")]
        Beginner,
    }
}
