using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Shop.Currency
{
    /// <summary>
    /// Value object that wraps a TORVATRA point amount.
    /// </summary>
    public class TORVATRAPoint : IntValueObject
    {
        public TORVATRAPoint(int value) : base(value)
        {
        }
    }
}
