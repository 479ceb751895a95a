/*
 * A string value object for a word's yomi, with no behaviour beyond its base class.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Word
{
    public class Yomi : StringValueObject
    {
        public Yomi(string value) : base(value)
        {
        }
    }
}
