/*
 * Maps one paid currency message into a PaidMainCurrency, made of an issue record (ID, master,
 * price, amount, payment ID, issue time and expiry time) plus the amount still remaining. The
 * factory is the middle link of the singleton chain from MainCurrencyWalletFactory to
 * PaidMainCurrencyFactory to PaidMainCurrencyMasterFactory.
 */
using App.Models;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Currency
{
    public class PaidMainCurrencyFactory
    {
        private readonly PaidMainCurrencyMasterFactory _paidMainCurrencyMasterFactory;

        private static PaidMainCurrencyFactory _instance;

        public PaidMainCurrencyFactory(PaidMainCurrencyMasterFactory paidMainCurrencyMasterFactory)
        {
            _paidMainCurrencyMasterFactory = paidMainCurrencyMasterFactory;
        }

        /// <summary>
        /// Created on the first call with the shared master factory and reused afterwards.
        /// </summary>
        public static PaidMainCurrencyFactory GetInstance()
        {
            if (_instance != null) return _instance;

            _instance = new PaidMainCurrencyFactory(
                PaidMainCurrencyMasterFactory.GetInstance()
            );

            return _instance;
        }

        public PaidMainCurrency Make(App.Models.Currency dto)
        {
            var currencyIssue = dto.currencyIssue;
            // The master is resolved through PaidMainCurrencyMasterFactory, which throws on an
            // unrecognised platform string, so one bad entry stops the whole wallet from being
            // built.
            var paidMainCurrencyIssue = new PaidMainCurrencyIssue(
                new IssueID((int)currencyIssue.ID),
                _paidMainCurrencyMasterFactory.Make(currencyIssue.currencyMaster),
                currencyIssue.price,
                currencyIssue.amount,
                currencyIssue.paymentID,
                new IssuedAt(new UnixTime(currencyIssue.issuedAt)),
                new ExpiredAt(new UnixTime(currencyIssue.expiredAt))
            );
            var model = new PaidMainCurrency(
                paidMainCurrencyIssue,
                dto.remainAmount
            );

            return model;
        }
    }
}
