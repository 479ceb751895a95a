/*
 * Master data for the free premium currency, holding only its name and description, both fixed at
 * construction.
 */
namespace Program.Scripts.Domains.Currency.Master
{
	public class UnpaidMainCurrencyMaster
	{
		public UnpaidMainCurrencyMaster(
			string name,
			string description
		)
		{
			Name = name;
			Description = description;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }
	}
}
