/*
 * One paid currency issue paired with how much of it remains.
 */
namespace Program.Scripts.Domains.Currency.Wallet
{
	public class PaidMainCurrency
	{
		public PaidMainCurrency(PaidMainCurrencyIssue issue, uint remainAmount)
		{
			Issue = issue;
			RemainAmount = remainAmount;
		}

		public PaidMainCurrencyIssue Issue { get; private set; }

		public uint RemainAmount { get; private set; }
	}
}
