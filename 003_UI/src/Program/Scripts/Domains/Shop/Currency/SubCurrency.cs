/*
 * Int value object for a sub currency amount, built from SUB_CURRENCY prices.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class SubCurrency : IntValueObject
    {
        public SubCurrency(int value) : base(value)
        {
        }
    }
}
