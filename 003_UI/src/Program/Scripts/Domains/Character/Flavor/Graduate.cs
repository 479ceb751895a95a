/*
 * String value object for the graduate entry in a character's flavor data.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor
{
    public class Graduate : StringValueObject
    {
        public Graduate(string value) : base(value)
        {
        }
    }
}
