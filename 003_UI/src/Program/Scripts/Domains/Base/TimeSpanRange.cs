/*
 * Describes a daily time-of-day window. It also holds serializable shapes for start and end times.
 */
using System;

namespace Program.Scripts.Domains.Base
{
    public class TimeSpanRange
    {
        public TimeSpanRange(TimeSpan start, TimeSpan end)
        {
            Start = start;
            End = end;
        }

        public TimeSpan Start { get; private set; }
        public TimeSpan End { get; private set; }

        public bool IsInRange(DateTime datetime)
        {
            // Only the Hours, Minutes and Seconds of Start are used. Days and milliseconds of the
            // TimeSpan are dropped, and the time is placed on the given date.
            var start = new DateTime(datetime.Year,
                                     datetime.Month,
                                     datetime.Day,
                                     Start.Hours,
                                     Start.Minutes,
                                     Start.Seconds);
            var end = new DateTime(datetime.Year,
                                   datetime.Month,
                                   datetime.Day,
                                   End.Hours,
                                   End.Minutes,
                                   End.Seconds);

            // Start is inclusive and end is exclusive. With 10:00 to 12:00, 11:59:59 is in range
            // and 12:00:00 is not. When End is at or before Start, no time matches.
            return (start <= datetime) && (datetime < end);
        }

        /// <summary>
        /// Serializable fields for the hour, minutes and seconds of both ends of a range.
        /// </summary>
        [Serializable]
        public class JsonAttribute
        {
            public int startHour;
            public int startMinutes;
            public int startSeconds;
            public int endHour;
            public int endMinutes;
            public int endSeconds;
        }

        /// <summary>
        /// Serializable hour, minutes and seconds of a single time.
        /// </summary>
        [Serializable]
        public class TimeAttribute
        {
            public int hour;
            public int minutes;
            public int seconds;
        }
    }
}
