/*
 * Price of a shop good, translated from a Pricing.PaidType and an amount into one typed wrapper.
 * Each constructor sets CurrencyType and at most one matching wrapper property. The rest stay
 * null, so callers branch on CurrencyType before reading a wrapper.
 */
using App.Models;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class Currency
    {
        public Currency(Pricing.PaidType type, int amount)
        {
            // A PaidType without a case here leaves CurrencyType at its default and every wrapper
            // null.
            switch (type)
            {
                case Pricing.PaidType.REAL_MONEY:
                    // On the TORVATRA platforms, real-money prices are shown as TORVATRA points.
                    if (ConfigProvider.Platform.IsTorvatraNative() || ConfigProvider.Platform.IsTorvatraWeb())
                    {
                        CurrencyType = CurrencyType.TORVATRAPoint;
                        TORVATRAPoint = new TORVATRAPoint(amount);
                    }
                    else
                    {
                        CurrencyType = CurrencyType.RealMoney;
                        RealMoney = new RealMoney(amount);
                    }

                    break;
                // Paid-only prices count just the paid part. For amount 300, Paid is 300, Unpaid
                // is 0 and Sum is 300.
                case Pricing.PaidType.CURRENCY_PAID_ONLY:
                    CurrencyType = CurrencyType.MainCurrency;
                    MainCurrency =
                        new MainCurrency(new UnpaidMainCurrency(0), new PaidMainCurrency(amount));
                    break;
                // Plain currency prices go to the unpaid part instead. Amount 300 gives Unpaid
                // 300, Paid 0 and Sum 300.
                case Pricing.PaidType.CURRENCY:
                    CurrencyType = CurrencyType.MainCurrency;
                    MainCurrency = new MainCurrency(new UnpaidMainCurrency(amount), new PaidMainCurrency(0));
                    break;
                case Pricing.PaidType.SUB_CURRENCY:
                    CurrencyType = CurrencyType.SubCurrency;
                    SubCurrency = new SubCurrency(amount);
                    break;
                case Pricing.PaidType.GOLD:
                    CurrencyType = CurrencyType.Gold;
                    Gold = new Gold(amount);
                    break;
                case Pricing.PaidType.PVP_POINT:
                    CurrencyType = CurrencyType.ArenaPoint;
                    ArenaPoint = new ArenaPoint(amount);
                    break;
            }
        }

        /// <summary>
        /// Trade-item form: the price is the given amount of the item named by resourceID.
        /// </summary>
        public Currency(Pricing.PaidType type, int amount, string resourceID)
        {
            CurrencyType = CurrencyType.TradeItem;
            TradeItem = new TradeItem(amount, resourceID);
        }

        public CurrencyType CurrencyType { get; }

        public Gold Gold { get; }

        public MainCurrency MainCurrency { get; }

        public SubCurrency SubCurrency { get; }

        public ArenaPoint ArenaPoint { get; }

        public GuildPoint GuildPoint { get; }

        public RealMoney RealMoney { get; }

        public TORVATRAPoint TORVATRAPoint { get; }

        public TradeItem TradeItem { get; }
    }
}
