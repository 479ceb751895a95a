using System;

namespace Program.Scripts.Utils
{
    /// <summary>
    /// A period from Start to End, local time. No start means open from the past; no end, or an
    /// end not after the start (both unset arrive as the same instant), means it never ends.
    /// The remaining spans narrow availability to a window before the end, e.g. a line spoken only
    /// in the last three days.
    /// </summary>
    public class PeriodDateTime
    {
        private const string DATE_FORMAT = "yyyy/MM/dd HH:mm";

        private readonly TimeSpan _remainingStart;
        private readonly TimeSpan _remainingEnd;

        public PeriodDateTime(DateTime? start, DateTime? end,
            TimeSpan remainingStart = default(TimeSpan), TimeSpan remainingEnd = default(TimeSpan))
        {
            Start = start;
            End = end.HasValue && start.HasValue && end.Value <= start.Value ? null : end;
            _remainingStart = remainingStart;
            _remainingEnd = remainingEnd;
        }

        public DateTime? Start { get; private set; }

        public DateTime? End { get; private set; }

        public bool HaveExpiryDate
        {
            get { return End.HasValue; }
        }

        public bool IsExpired
        {
            get { return End.HasValue && DateTime.Now > End.Value; }
        }

        public bool IsAvailable
        {
            get
            {
                var now = DateTime.Now;
                if (Start.HasValue && now < Start.Value) return false;
                if (!End.HasValue) return true;
                if (now > End.Value) return false;

                var remaining = End.Value - now;
                if (_remainingStart > TimeSpan.Zero && remaining > _remainingStart) return false;
                if (_remainingEnd > TimeSpan.Zero && remaining < _remainingEnd) return false;
                return true;
            }
        }

        /// <summary>
        /// A limited period that is running now.
        /// </summary>
        public bool IsEvent
        {
            get { return HaveExpiryDate && IsAvailable; }
        }

        public override string ToString()
        {
            var start = Start.HasValue ? Start.Value.ToString(DATE_FORMAT) : string.Empty;
            var end = End.HasValue ? End.Value.ToString(DATE_FORMAT) : string.Empty;
            return start + "～" + end;
        }
    }
}
