/*
 * Integer value object for valuation; MasterData exposes its Value directly.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class Valuation : IntValueObject
    {
        public Valuation(int value) : base(value) { }
    }
}
