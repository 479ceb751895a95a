/*
 * Turns a currency master message into a PaidMainCurrencyMaster, converting its platform string to
 * the Platform enum and passing the name, description and exiprationSeconds through.
 */
using System;
using App.Models;
using Program.Scripts.Domains.Currency.Master;

namespace Program.Scripts.Infrastructures.Factories.Currency
{
    public class PaidMainCurrencyMasterFactory
    {
        private static PaidMainCurrencyMasterFactory _instance;


        public PaidMainCurrencyMasterFactory()
        {
        }

        /// <summary>
        /// The instance holds no fields, so sharing one behaves the same as creating new ones.
        /// </summary>
        public static PaidMainCurrencyMasterFactory GetInstance()
        {
            if (_instance != null) return _instance;

            _instance = new PaidMainCurrencyMasterFactory();
            return _instance;
        }

        public PaidMainCurrencyMaster Make(CurrencyMaster dto)
        {
            var model = new PaidMainCurrencyMaster(
                ToPlatform(dto.platform),
                dto.name,
                dto.description,
                dto.exiprationSeconds);

            return model;
        }

        /// <summary>
        /// Only the three listed strings are accepted, matched case-sensitively. Any other value,
        /// including null, throws InvalidOperationException with a message that ends with the
        /// received value.
        /// </summary>
        Platform ToPlatform(string platform)
        {
            switch (platform) {
                case "torvatra_games":
                    return Platform.TorvatraGames;
                case "google_play":
                    return Platform.TorvatraGames;
                case "app_store":
                    return Platform.TorvatraGames;
                default:
                    throw new InvalidOperationException("不正な決済プラットフォームのタイプです platform = " + platform );
            }
        }
    }
}
