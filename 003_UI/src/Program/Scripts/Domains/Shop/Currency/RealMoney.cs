/*
 * Int value object for a real-money price amount, built from REAL_MONEY prices.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class RealMoney : IntValueObject
    {
        public RealMoney(int value) : base(value)
        {
        }
    }
}
