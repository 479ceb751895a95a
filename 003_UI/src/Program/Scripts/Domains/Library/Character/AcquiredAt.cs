/*
 * Holds an optional acquisition time; IsAlreadyAcquired is false only when the value is null.
 */
using System;

namespace Program.Scripts.Domains.Library.Character
{
    public class AcquiredAt
    {
        readonly DateTime? _dateTime;

        public AcquiredAt(DateTime? value)
        {
            _dateTime = value;
        }

        public bool IsAlreadyAcquired()
        {
            return _dateTime != null;
        }
    }
}
