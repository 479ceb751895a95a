/*
 * Quest identifier that passes its int straight to the IntValueObject base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Quest
{
    public class ID : IntValueObject
    {
        public ID(int value) : base(value)
        {
        }
    }
}
