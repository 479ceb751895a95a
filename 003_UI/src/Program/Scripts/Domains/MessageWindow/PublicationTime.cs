/*
 * Represents a publication window with an inclusive start and end. The parameterless constructor
 * leaves both ends at default(DateTime), which IsEmpty detects.
 */
using Program.Scripts.Utils;
using System;
namespace Program.Scripts.Domains.MessageWindow
{
    public class PublicationTime
    {
        public DateTime From;
        public DateTime End;

        public PublicationTime(uint from, uint end)
        {
            From = new UnixTime(from);
            End = new UnixTime(end);
        }

        public PublicationTime()
        {
            From = new DateTime();
            End = new DateTime();
        }

        public bool IsEmpty()
        {
            return From == new DateTime() && End == new DateTime();
        }

        public bool Contains(DateTime time)
        {
            // Both ends are inclusive. For an empty window, only DateTime.MinValue falls inside.
            return From <= time && time <= End;
        }
    }
}
