/*
 * Wraps a dropped unit's character, built by CharacterFactory, together with the drop's count and
 * rarity into a DroppedCharacter.
 */
using App.Models;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Infrastructures.Factories.Character
{
    public class DroppedCharacterFactory
    {
        public static DroppedCharacter Make(ListableUnitDrop havingCharacter)
        {
            var character = CharacterFactory.Make(havingCharacter.unit);
            return new DroppedCharacter(character, havingCharacter.count, havingCharacter.rarity);
        }
    }
}
