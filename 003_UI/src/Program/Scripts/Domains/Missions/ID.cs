/*
 * A mission ID whose ToString pads to four digits, so 7 gives "0007"; longer values are not
 * truncated.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Missions
{
    public class ID : IntValueObject
    {
        const string FORMAT_STRING = "D4";

        public ID(int value) : base(value) { }

        public override string ToString()
        {
            return Value.ToString(FORMAT_STRING);
        }
    }
}
