/*
 * String value object for the yomi (reading) of a person group's name.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Master
{
    public class Yomi : StringValueObject
    {
        public Yomi(string value) : base(value)
        {
        }
    }
}
