/*
 * Wraps an integer identifier in the shared IntValueObject base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character
{
    public class UniqueID : IntValueObject
    {
        public UniqueID(int id) : base(id)
        {
        }
    }
}
