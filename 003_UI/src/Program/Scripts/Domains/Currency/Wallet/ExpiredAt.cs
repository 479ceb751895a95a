/*
 * Optional expiry time of a paid currency issue; IsNone is true when no date was given.
 */
using System;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class ExpiredAt
	{
		public ExpiredAt(DateTime? value)
		{
			DateTime = value;
		}

		public DateTime? DateTime { get; private set; }

		public bool IsNone()
		{
			return !DateTime.HasValue;
		}
	}
}
