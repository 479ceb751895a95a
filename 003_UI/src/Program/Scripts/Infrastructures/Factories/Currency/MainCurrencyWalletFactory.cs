/*
 * Builds the main-currency wallet from a CurrencyWallet message: the free balance becomes an
 * UnpaidMainCurrency with its master's name and description, and each paid entry is handed to
 * PaidMainCurrencyFactory.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Currency.Master;
using Program.Scripts.Domains.Currency.Wallet;

namespace Program.Scripts.Infrastructures.Factories.Currency
{
    public class MainCurrencyWalletFactory
    {
        private static MainCurrencyWalletFactory _instance;

        private readonly PaidMainCurrencyFactory _paidMainCurrencyFactory;

        public MainCurrencyWalletFactory(PaidMainCurrencyFactory paidMainCurrencyFactory)
        {
            _paidMainCurrencyFactory = paidMainCurrencyFactory;
        }

        /// <summary>
        /// Creates one shared instance lazily on the first call, wiring in the shared
        /// PaidMainCurrencyFactory; later calls return that same object. The public constructor can
        /// still build separate instances with other dependencies.
        /// </summary>
        public static MainCurrencyWalletFactory GetInstance()
        {
            if (_instance != null) return _instance;

            _instance = new MainCurrencyWalletFactory(
                PaidMainCurrencyFactory.GetInstance()
            );
            return _instance;
        }

        public MainCurrencyWallet Make(CurrencyWallet dto)
        {
            var freeCurrencyDto = dto.freeCurrency;
            var currencyDtos = dto.currencies;
            // Paid entries keep the order of dto.currencies. Any exception from the paid factory,
            // such as one for an unknown platform string, leaves this method uncaught.
            var model = new MainCurrencyWallet(
                new UnpaidMainCurrency(
                    new UnpaidMainCurrencyMaster(freeCurrencyDto.freeCurrencyMaster.name, freeCurrencyDto.freeCurrencyMaster.description),
                    freeCurrencyDto.amount
                ),
                currencyDtos.Select(_paidMainCurrencyFactory.Make).ToList()
            );

            return model;
        }
    }
}
