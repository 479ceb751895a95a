/*
 * Wraps an optional acquisition time; an entry counts as acquired exactly when a time is present.
 */
using System;

namespace Program.Scripts.Domains.Library.Equipment
{
    public class AcquiredAt
    {
        private readonly DateTime? _dateTime;

        public AcquiredAt(DateTime? value)
        {
            _dateTime = value;
        }

        public bool IsAlreadyAcquired() => _dateTime.HasValue;
    }
}
