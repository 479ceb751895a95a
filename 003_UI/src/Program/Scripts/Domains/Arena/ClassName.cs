/*
 * Typed class name string; it has no equality override, so it compares by reference.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Arena
{
    public class ClassName : StringValueObject
    {
        public ClassName(string value) : base(value)
        {
        }
    }
}
