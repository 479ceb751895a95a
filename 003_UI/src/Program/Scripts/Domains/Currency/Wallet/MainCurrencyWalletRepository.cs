/*
 * Loads the user's currency wallet through a loader over HTTP. GetInstance creates one shared
 * repository on its first call, wiring the loader to the shared ApiClient and the wallet factory,
 * and returns the same object afterwards. Get forwards to the loader.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Currency;
using Program.Scripts.Infrastructures.Http.Currency;
using Program.Scripts.Infrastructures.Loaders.Currency;
using UniRx;

namespace Program.Scripts.Domains.Currency.Wallet
{
	public class MainCurrencyWalletRepository : IMainCurrencyWalletRepository
	{
		private static MainCurrencyWalletRepository _instance;
		
		private readonly MainCurrencyWalletLoader _loader;
		
		public MainCurrencyWalletRepository(MainCurrencyWalletLoader loader)
		{
			_loader = loader;
		}
		
		public static MainCurrencyWalletRepository GetInstance()
		{
			if (_instance != null)
			{
				return _instance;
			}

			// The public constructor still allows separate instances built with another loader.
			_instance = new MainCurrencyWalletRepository(
				new MainCurrencyWalletLoader(
					new MainCurrencyWalletHttp(
						ApiClient.GetInstance(),
						MainCurrencyWalletFactory.GetInstance()
					)
				)
			);

			return _instance;
		}

		public IObservable<MainCurrencyWallet> Get()
		{
			return _loader.Get();
		}
	}
}
