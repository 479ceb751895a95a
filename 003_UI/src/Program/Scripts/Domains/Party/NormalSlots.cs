/*
 * Holds the four main member slots of a party Formation, all fixed at construction.
 */
using System.Linq;

namespace Program.Scripts.Domains.Party
{
    public class NormalSlots
    {

        public NormalSlots(Slot member1, Slot member2, Slot member3, Slot member4)
        {
            Member1 = member1;
            Member2 = member2;
            Member3 = member3;
            Member4 = member4;
        }

        /// <summary>
        /// Accepts arrays shorter than four: missing positions get the default value, and entries
        /// past the fourth are ignored. For example, a two-element array leaves Member3 and Member4
        /// at the default.
        /// </summary>
        public NormalSlots(Slot[] members)
        {
            Member1 = members.ElementAtOrDefault(0);
            Member2 = members.ElementAtOrDefault(1);
            Member3 = members.ElementAtOrDefault(2);
            Member4 = members.ElementAtOrDefault(3);
        }

        public Slot Member1 { get; }

        public Slot Member2 { get; }

        public Slot Member3 { get; }

        public Slot Member4 { get; }

    }
}
