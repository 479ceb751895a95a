/*
 * Int value object for the unpaid part of a main currency amount.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class UnpaidMainCurrency : IntValueObject
    {
        public UnpaidMainCurrency(int value) : base(value)
        {
        }
    }
}
