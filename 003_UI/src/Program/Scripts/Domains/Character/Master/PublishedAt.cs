/*
 * Wraps a release timestamp and exposes nothing but its order relative to other timestamps.
 */
using System;

namespace Program.Scripts.Domains.Character.Master
{
    public class PublishedAt : IComparable<PublishedAt>
    {
        readonly DateTime _dateTime;

        public PublishedAt(DateTime dateTime)
        {
            _dateTime = dateTime;
        }

        /// <summary>
        /// Ordering follows DateTime.CompareTo on the wrapped values; other must be non-null.
        /// </summary>
        public int CompareTo(PublishedAt other) => _dateTime.CompareTo(other._dateTime);
    }
}
