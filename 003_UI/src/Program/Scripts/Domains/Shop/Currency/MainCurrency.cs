/*
 * Main currency amount split into unpaid and paid parts. Sum is fixed at construction, so 100
 * unpaid plus 50 paid gives 150.
 */
namespace Program.Scripts.Domains.Shop.Currency
{
    public class MainCurrency
    {
        public MainCurrency(UnpaidMainCurrency unpaidMainCurrency, PaidMainCurrency paidMainCurrency)
        {
            Sum = unpaidMainCurrency.Value + paidMainCurrency.Value;
            UnpaidMainCurrency = unpaidMainCurrency;
            PaidMainCurrency = paidMainCurrency;
        }

        public int Sum { get; }
        public UnpaidMainCurrency UnpaidMainCurrency { get; }
        public PaidMainCurrency PaidMainCurrency { get; }
    }
}
