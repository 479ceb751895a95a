/*
 * Wraps an integer world id and formats it for resource names.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character
{
    public class WorldID : IntValueObject
    {
        public WorldID(int value)
            : base(value)
        {
        }

        public string ToResourceString()
        {
            // Pads to at least four digits: 7 becomes "0007", while 12345 stays "12345".
            return Value.ToString("D4");
        }
    }
}
