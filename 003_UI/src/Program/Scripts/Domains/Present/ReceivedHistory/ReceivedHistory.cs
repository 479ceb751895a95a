/*
 * Pairs one received present's content with the date and time it was received; both are set once
 * in the constructor.
 */
using System;

namespace Program.Scripts.Domains.Present.ReceivedHistory
{
    public class ReceivedHistory
    {
        public PresentContent.PresentContent ReceivedPresent { get; }

        public DateTime ReceivedDateTime { get; }

        public ReceivedHistory(PresentContent.PresentContent receivedPresent, DateTime receivedDateTime)
        {
            ReceivedPresent = receivedPresent;
            ReceivedDateTime = receivedDateTime;
        }
    }
}
