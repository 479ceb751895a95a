/*
 * Wraps the time at which a paid currency issue was made.
 */
using System;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class IssuedAt
	{
		public IssuedAt(
			DateTime value
		)
		{
			DateTime = value;
		}

		public DateTime DateTime { get; private set; }
	}
}
