/*
 * Wraps a DateTime so publish times can be ordered; CompareTo delegates to DateTime.CompareTo, so
 * earlier times sort first.
 */
using System;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class PublishedAt : IComparable<PublishedAt>
    {
        private readonly DateTime _dateTime;

        public PublishedAt(DateTime dateTime)
        {
            _dateTime = dateTime;
        }

        public int CompareTo(PublishedAt other) { return this._dateTime.CompareTo(other._dateTime); }
    }
}
