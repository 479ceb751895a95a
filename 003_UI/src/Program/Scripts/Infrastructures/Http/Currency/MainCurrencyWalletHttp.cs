/*
 * Reads the player's main currency wallet from the server, building it with the injected
 * MainCurrencyWalletFactory from the first CurrencyWallet record in the reply.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Infrastructures.Factories.Currency;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Currency
{
    public class MainCurrencyWalletHttp : IMainCurrencyWalletHttp
    {
        private const string API_GET    = "/currencies";

        private readonly IApiClient                        _client;
        private readonly MainCurrencyWalletFactory _factory;

        public MainCurrencyWalletHttp(
            IApiClient                        apiClient,
            MainCurrencyWalletFactory factory)
        {
            _client  = apiClient;
            _factory = factory;
        }

        public IObservable<MainCurrencyWallet> Get()
        {
            // LINQ First throws when the reply holds no CurrencyWallet, so an empty reply surfaces
            // as an error on the observable instead of a null wallet.
            return _client.Get(API_GET)
                .Select(protobufs => protobufs.Cast<CurrencyWallet>()
                    .Select(_factory.Make)
                    .First());
        }
    }
}
