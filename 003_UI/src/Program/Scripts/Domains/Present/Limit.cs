/*
 * Holds a present's deadlines: the receive deadline is always set, while the use deadline is
 * nullable.
 */
using System;

namespace Program.Scripts.Domains.Present
{
    public class Limit
    {
        public Limit(DateTime receiveLimitDateTime, DateTime? useLimitDateTime)
        {
            ReceiveLimitDateTime = receiveLimitDateTime;
            UseLimitDateTime = useLimitDateTime;
        }

        public DateTime ReceiveLimitDateTime { get; }
        public DateTime? UseLimitDateTime { get; }
    }
}
