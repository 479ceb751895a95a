/*
 * Describes one party's layout: a leader, four main members grouped in NormalSlots and one sub
 * member. Only the sub member can be swapped after construction, through SetSubMember; the other
 * slots are fixed.
 */
namespace Program.Scripts.Domains.Party
{
    public class Formation
    {
        public Formation(ID partyID, Slot leader, NormalSlots mainMembers, Slot subMember)
        {
            PartyID = partyID;
            Leader = leader;
            MainMembers = mainMembers;
            SubMember = subMember;
        }

        public ID PartyID { get; }

        public Slot Leader { get; }

        public NormalSlots MainMembers { get; }

        public Slot SubMember { get; private set; }

        public void SetSubMember(Slot member)
        {
            SubMember = member;
        }
    }
}
