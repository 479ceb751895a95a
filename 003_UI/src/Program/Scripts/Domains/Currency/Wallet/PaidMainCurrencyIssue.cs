/*
 * Record of one paid currency purchase: its ID, the master it came from, the price, the amount,
 * the payment ID, the issue time and an optional expiry. All values are set once in the
 * constructor. The wallet reads the remaining amount from PaidMainCurrency, not Amount here.
 */
using Program.Scripts.Domains.Currency.Master;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class PaidMainCurrencyIssue
	{
		public PaidMainCurrencyIssue(
			IssueID id,
			PaidMainCurrencyMaster master,
			uint price,
			uint amount,
			string paymentID,
			IssuedAt issuedAt,
			ExpiredAt expiredAt
		)
		{
			ID = id;
			Master = master;
			Price = price;
			Amount = amount;
			PaymentID = paymentID;
			IssuedAt = issuedAt;
			ExpiredAt = expiredAt;
		}
		
		public IssueID ID { get; private set; }
		
		public PaidMainCurrencyMaster Master { get; private set; }

		public uint Price { get; private set; }

		public uint Amount { get; private set; }

		public string PaymentID { get; private set; }

		public IssuedAt IssuedAt { get; private set; }

		public ExpiredAt ExpiredAt { get; private set; }
	}
}
