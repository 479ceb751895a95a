/*
 * String value object for a character group's flavor text and its extra texts.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor
{
    public class Text : StringValueObject
    {
        public Text(string value) : base(value)
        {
        }
    }
}
