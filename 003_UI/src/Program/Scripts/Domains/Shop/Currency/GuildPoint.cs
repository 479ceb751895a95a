/*
 * Int value object holding a guild point amount; Currency exposes it.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    public class GuildPoint : IntValueObject
    {
        public GuildPoint(int value) : base(value)
        {
        }
    }
}
