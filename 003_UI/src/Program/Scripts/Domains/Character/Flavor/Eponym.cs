/*
 * String value object for a character's eponym, shown elsewhere as its crown name.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Character.Flavor
{
    public class Eponym : StringValueObject
    {
        public Eponym(string value) : base(value)
        {
        }
    }
}
