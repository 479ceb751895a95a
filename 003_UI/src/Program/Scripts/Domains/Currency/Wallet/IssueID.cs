/*
 * Integer identifier of a paid currency issue, built on IntValueObject.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class IssueID : IntValueObject
	{
		public IssueID(int value) : base(value) { }
	}
}
