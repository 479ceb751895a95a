/*
 * Int value object for a gold amount; Currency builds it from GOLD prices.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class Gold : IntValueObject
    {
        public Gold(int value) : base(value)
        {
        }
    }
}
