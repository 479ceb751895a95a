/*
 * String value object for a relic's type, taken as given from the DTO.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor.Relic
{
    public class Type : StringValueObject
    {
        public Type(string value) : base(value)
        {
        }
    }
}
