/*
 * Int value object for item ids; all its behaviour comes from IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Item
{
    public class ID : IntValueObject
    {
        public ID (int value) : base (value) { }
    }
}
