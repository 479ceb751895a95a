/*
 * Typed reward number; never equals a ClassID holding the same value.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Arena
{
    public class RewardID : IntValueObject
    {
        public RewardID(int value) : base(value)
        {
        }
    }
}
