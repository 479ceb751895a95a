/*
 * Int value object for the paid part of a main currency amount.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class PaidMainCurrency : IntValueObject
    {
        public PaidMainCurrency(int value) : base(value)
        {
        }
    }
}
