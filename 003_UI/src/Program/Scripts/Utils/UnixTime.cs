/*
 * Stores a time as whole seconds since the Unix epoch, built from a raw count or from a DateTime,
 * and turns it back into a local DateTime through implicit casts.
 */
using System;

namespace Program.Scripts.Utils
{
    public class UnixTime
    {
        private readonly uint _unixEpochDate;

        public UnixTime(uint unixEpochDate)
        {
            _unixEpochDate = unixEpochDate;
        }

        public UnixTime(DateTime dateTime)
        {
            var diff = dateTime - UnixEpochBase;
            // Rounds to the nearest second, so 1.6 seconds after the epoch stores 2.
            _unixEpochDate = (uint) Math.Round(diff.TotalSeconds);
        }

        public uint EpochSecond => _unixEpochDate;

        private DateTime ToDateTime()
        {
            return UnixEpochBase.AddSeconds(_unixEpochDate).ToLocalTime();
        }

        public static implicit operator DateTime(UnixTime from) => from.ToDateTime();

        public static implicit operator DateTime? (UnixTime from)
        {
            // A stored zero counts as no value and converts to null.
            if (from._unixEpochDate == 0) return null;
            return from.ToDateTime();
        }

        private static readonly DateTime UnixEpochBase = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
