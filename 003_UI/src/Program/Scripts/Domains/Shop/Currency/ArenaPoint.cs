/*
 * Int value object for arena points; Currency builds it from PVP_POINT prices.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class ArenaPoint : IntValueObject
    {
        public ArenaPoint(int value) : base(value)
        {
        }
    }
}
