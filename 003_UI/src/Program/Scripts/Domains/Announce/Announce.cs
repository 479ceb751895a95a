/*
 * Immutable announcement entry with ID, title, new flag and start time; AnnounceFactory fills
 * StartDate from a Unix time.
 */
using System;

namespace Program.Scripts.Domains.Announce
{
    public class Announce
    {
        public Announce(int announceID, string announceTitle, bool isNew, DateTime startDate) {
            AnnounceID = announceID;
            AnnounceTitle = announceTitle;
            IsNew = isNew;
            StartDate = startDate;
        }

        /// <summary>
        /// Setters are private and only the constructor assigns them.
        /// </summary>
        public int AnnounceID { get; private set; }
        public string AnnounceTitle { get; private set; }
        public bool IsNew { get; private set; }
        public DateTime StartDate { get; private set; }
    }
}
