/*
 * String value object for a relic's descriptive text, filled from the DTO description.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor.Relic
{
    public class Text : StringValueObject
    {
        public Text(string value) : base(value)
        {
        }
    }
}
