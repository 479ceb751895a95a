/*
 * A view model for a popup that details the user's main currency. Totals are read from the shared
 * ConsumableCurrencyData wallet on every access. The list of paid amounts and their expiration
 * dates is built once, in the constructor. That list is empty when hasExpiration is false, and
 * otherwise is sorted from earliest to latest expiration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Other.Item.MainCurrency;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Parts;
using static UI.Scripts.Parts.ExpirationDateAndAmountViewModel;
using static UI.Scripts.Parts.SlideListGViewModel;

namespace UI.Scripts.PageViewModels.Popup.SubPage
{
    public class SubPageMainCurrencyDetailViewModel : IUserHaveCurrency
    {
        /// <summary>
        /// Read again on each access, so the totals reflect the wallet's value at the time they are
        /// read.
        /// </summary>
        private MainCurrencyWallet _mainCurrencyWallet => ConsumableCurrencyData.Instance.MainCurrency.Value;
        public int TotalCurrencyAmount => _mainCurrencyWallet.TotalAmount;
        public ISlideListG PaidMainCurrencyAmountList { get; private set; }
        public int PaidMainCurrencyTotalAmount => _mainCurrencyWallet.PaidAmount;
        public int FreeMainCurrencyAmount => _mainCurrencyWallet.UnpaidAmount;
        public Interfaces.Common.ICommonItemThumbnailViewModel CommonItemThumbnailViewModel { get; private set; }

        public SubPageMainCurrencyDetailViewModel(string thumbnailId, bool hasExpiration)
        {
            var expirationDateAndAmounts = CreateExpirationDateAndAmountList(_mainCurrencyWallet, hasExpiration);

            PaidMainCurrencyAmountList = new SlideListG(expirationDateAndAmounts);
            CommonItemThumbnailViewModel = new ItemThumbnailViewModel(thumbnailId);
        }

        private List<IExpirationDateAndAmount> CreateExpirationDateAndAmountList(MainCurrencyWallet mainCurrencyWallet, bool hasExpiration)
        {
            var expirationDateAndAmounts = new List<IExpirationDateAndAmount>();
            if (hasExpiration == false)
            {
                // An empty list is returned without looking at the wallet's paid currencies.
                return expirationDateAndAmounts;
            }
            foreach (var paidMainCurrency in mainCurrencyWallet.PaidCurrencies)
            {
                var date = paidMainCurrency.Issue.ExpiredAt.DateTime;
                if (date == null)
                {
                    // A single paid entry without an expiration date makes the whole construction
                    // throw.
                    throw new InvalidOperationException("有償課金通貨の有効期限の設定がありません");
                }

                var expirationDateAndAmount =
                    new ExpirationDateAndAmount(date.Value, (int) paidMainCurrency.RemainAmount);
                expirationDateAndAmounts.Add(expirationDateAndAmount);
            }

            DataSort(ref expirationDateAndAmounts);

            return expirationDateAndAmounts;
        }

        private void DataSort(ref List<IExpirationDateAndAmount> expirationDateAndAmounts)
        {
            // The caller's variable is reassigned to a new list. Ascending ticks put the earliest
            // expiration first.
            expirationDateAndAmounts =
                expirationDateAndAmounts.OrderBy(x => x.ExpirationDate.Ticks).ToList();
        }
    }
}
