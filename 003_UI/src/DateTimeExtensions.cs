/*
 * Steps dt back to the latest startOfWeek day, wrapping a negative difference by adding 7, and
 * drops the time.
 */
using System;

public static class DateTimeExtensions
{
    public static DateTime StartOfWeek(this DateTime dt, DayOfWeek startOfWeek)
    {
        int diff = (int) dt.DayOfWeek - (int) startOfWeek;
        if (diff < 0)
        {
            diff += 7;
        }

        return dt.AddDays(-1 * diff).Date;
    }
}
