/*
 * Base for integer identifiers compared by their Value; equality, hashing, ToString and the
 * debugger display all use the wrapped int.
 */
using System.Diagnostics;

namespace BattleStage.Scripts
{
	[DebuggerDisplay("ID={Value}")]
	public abstract class IntIDValueObject
	{
		public readonly int Value;

		public IntIDValueObject(int IntIDValueObject)
		{
			Value = IntIDValueObject;
		}

		/// <summary>
		/// == ignores the runtime type, so two different subclasses that both hold 3 compare equal
		/// here, while Equals also requires identical types and returns false for them.
		/// </summary>
		public static bool operator ==(IntIDValueObject v1, IntIDValueObject v2)
		{
			// Two nulls are equal; one null and one instance are unequal.
			if (((object) v1 == null) || ((object) v2 == null))
			{
				return (object) v1 == (object) v2;
			}

			return v1.Value == v2.Value;
		}

		public static bool operator !=(IntIDValueObject v1, IntIDValueObject v2)
		{
			if (((object) v1 == null) || ((object) v2 == null))
			{
				return !((object) v1 == (object) v2);
			}

			return v1.Value != v2.Value;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (obj.GetType() == this.GetType())
			{
				return Value == (obj as IntIDValueObject).Value;
			}

			return false;
		}

		public override string ToString()
		{
			return $"{this.GetType().Name}:{Value}";
		}
	}
}
