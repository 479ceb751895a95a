/*
 * Integer value object for rarity; MasterData exposes its Value as Grade.
 */
using Program.Scripts.Domains.Base;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class Rarity : IntValueObject
    {
        public Rarity(int value) : base(value) { }
    }
}
