/*
 * Holds one character obtained as a drop, with how many were dropped and a rarity converted from
 * its text name.
 */
using BattleStage.Scripts.Domain.Item;

namespace Program.Scripts.Domains.Character
{
    public class DroppedCharacter
    {
        public Character Character;
        public int Count;
        public DropItemRarity Rarity;

        public DroppedCharacter(Character character, int count, string rarity)
        {
            this.Character = character;
            Count = count;
            // Parsing ignores case, so "rare" and "RARE" match the same member; a name that
            // matches no member throws ArgumentException.
            Rarity = (DropItemRarity)System.Enum.Parse(typeof(DropItemRarity), rarity, true);
        }
    }
}
