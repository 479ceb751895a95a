/*
 * Relic enhancer group identifier that passes its int straight to the IntValueObject base.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.RelicEnhancer
{
	public class GroupID : IntValueObject
	{
		public GroupID(int value) : base(value)
		{
		}
	}
}
