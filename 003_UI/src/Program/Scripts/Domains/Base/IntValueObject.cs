/*
 * Base for typed integer identifiers. Equality compares the runtime type and Value, and the hash
 * code is Value itself.
 */
namespace Program.Scripts.Domains.Base
{
    public class IntValueObject
    {
        public IntValueObject(int value)
        {
            Value = value;
        }

        protected bool Equals(IntValueObject other)
        {
            return Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // A type check rather than an is check, so ClassID(3) and RewardID(3) are not equal.
            if (obj.GetType() != GetType()) return false;
            return Equals((IntValueObject)obj);
        }

        public override int GetHashCode()
        {
            return Value;
        }

        public static bool operator ==(IntValueObject left, IntValueObject right)
        {
            // This resolves to the static object.Equals, so two nulls are equal and null against
            // non-null is not.
            return Equals(left, right);
        }

        public static bool operator !=(IntValueObject left, IntValueObject right)
        {
            return !Equals(left, right);
        }

        public int Value { get; private set; }
    }
}
