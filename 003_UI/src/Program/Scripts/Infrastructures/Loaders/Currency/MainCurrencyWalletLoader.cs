/*
 * Fetches the main currency wallet by delegating to IMainCurrencyWalletHttp. Nothing is cached
 * here, so each Get goes to the HTTP layer.
 */
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Infrastructures.Http.Currency;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Currency
{
    public class MainCurrencyWalletLoader
    {
        private readonly IMainCurrencyWalletHttp _http;

        public MainCurrencyWalletLoader(IMainCurrencyWalletHttp http)
        {
            this._http = http;
        }

        public IObservable<MainCurrencyWallet> Get()
        {
            return this._http.Get();
        }
    }
}
