/*
 * Wraps an int as a typed identifier for one battle's progress.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Battle
{
    public class ProgressID : IntValueObject
    {
        public ProgressID(int value) : base(value)
        {
        }
    }
}
