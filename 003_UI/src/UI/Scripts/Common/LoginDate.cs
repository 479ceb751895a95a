using System;
using Program.Scripts.Extensions;
using UI.Scripts.UIEnum;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    /// <summary>
    /// How long ago a player last logged in, in the wording of LastLoginTimeType: under a minute
    /// counts as logged in, then minutes, hours and days, and 30 days or more as "30日以上".
    /// </summary>
    public static class LoginDate
    {
        private const int LONG_TIME_AGO_DAYS = 30;

        public static string GetLastLoginText(TimeSpan timeSinceLogin)
        {
            if (timeSinceLogin.TotalMinutes < 1)
            {
                return LastLoginTimeType.NowTime.ToDisplayName();
            }
            if (timeSinceLogin.TotalHours < 1)
            {
                return string.Format(LastLoginTimeType.MinutesAgo.ToDisplayName(), (int)timeSinceLogin.TotalMinutes);
            }
            if (timeSinceLogin.TotalDays < 1)
            {
                return string.Format(LastLoginTimeType.HoursAgo.ToDisplayName(), (int)timeSinceLogin.TotalHours);
            }
            if (timeSinceLogin.TotalDays < LONG_TIME_AGO_DAYS)
            {
                return string.Format(LastLoginTimeType.DaysAgo.ToDisplayName(), (int)timeSinceLogin.TotalDays);
            }
            return string.Format(LastLoginTimeType.LongTimeAgo.ToDisplayName(), LONG_TIME_AGO_DAYS);
        }

        public static void SetLastLoginText(TimeSpan timeSinceLogin, Text text)
        {
            text.text = GetLastLoginText(timeSinceLogin);
        }
    }
}
