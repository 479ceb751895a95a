/*
 * The user's premium currency balance: one free balance plus a list of paid issues. TotalAmount
 * adds the two; for example, free 100 and paid remains of 30 and 20 give 150.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class MainCurrencyWallet
	{
		public MainCurrencyWallet(
			UnpaidMainCurrency unpaidCurrency,
			List<PaidMainCurrency> paidCurrencies
		)
		{
			UnpaidCurrency = unpaidCurrency;
			PaidCurrencies = paidCurrencies;
		}
		
		public UnpaidMainCurrency UnpaidCurrency { get; private set; }
		
		public List<PaidMainCurrency> PaidCurrencies { get; private set; }

		public int TotalAmount => PaidAmount + UnpaidAmount;

		public int UnpaidAmount => (int) UnpaidCurrency.Amount;

		public int PaidAmount
		{
			get
			{
				// Sums the remaining amount of each issue, not its original amount; an empty list
				// gives 0.
				return PaidCurrencies.Sum(currency => (int) currency.RemainAmount);
			}
		}
	}
}
