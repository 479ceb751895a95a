/*
 * An icon ID that formats as a zero-padded four-digit resource string, so 42 gives "0042".
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Missions
{
    public class IconID : IntValueObject
    {
        public IconID(int value) : base(value) { }

        public string ToResourceString()
        {
            return Value.ToString("D4");
        }
    }
}
