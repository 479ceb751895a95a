/*
 * Free premium currency balance paired with its master data; the wallet casts Amount to int when
 * building totals.
 */
using Program.Scripts.Domains.Currency.Master;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class UnpaidMainCurrency
	{
		public UnpaidMainCurrency(UnpaidMainCurrencyMaster master, uint amount)
		{
			Master = master;
			Amount = amount;
		}

		public UnpaidMainCurrencyMaster Master { get; private set; }

		public uint Amount { get; private set; }
	}
}
