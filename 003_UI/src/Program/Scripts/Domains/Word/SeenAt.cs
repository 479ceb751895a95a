/*
 * Tracks whether a word has been seen: a null timestamp means unseen. Seen stamps the local
 * current time, after which IsAlreadySeen returns true.
 */
using System;

namespace Program.Scripts.Domains.Word
{
    public class SeenAt
    {
        DateTime? _dateTime;

        public SeenAt(DateTime? value)
        {
            _dateTime = value;
        }

        public bool IsAlreadySeen()
        {
            return _dateTime != null;
        }

        public void Seen()
        {
            _dateTime = DateTime.Now;
        }
    }
}
