/*
 * Wraps an int as a party slot number through the shared integer value-object base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Party
{
    public class PartySlot : IntValueObject
    {
        public PartySlot(int value) : base(value)
        {
        }
    }
}
