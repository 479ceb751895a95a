/*
 * Turns a CharacterType into a resource ID by looking up its index and formatting it as four
 * digits after a fixed prefix.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Extensions
{
    public static class CharacterTypeExtension
    {
        private const string UNIT_TYPE_RESOURCE_ID_WITH_PREFIX = "Unty{0:D4}";
        
        public static string ToResourceIDString(this CharacterType characterType)
        {
            // E.g. Healer maps to 2 and gives "Unty0002"; a type missing from the map makes the
            // indexer throw KeyNotFoundException.
            return $"{string.Format(UNIT_TYPE_RESOURCE_ID_WITH_PREFIX, CharacterTypeIndexMap[characterType])}";
        }
        
        private static Dictionary<CharacterType, int> CharacterTypeIndexMap = new Dictionary<CharacterType, int>
        {
            { CharacterType.None, 0 },
            { CharacterType.Attacker, 1 },
            { CharacterType.Healer, 2 },
            { CharacterType.Defender, 3 },
            { CharacterType.Tricky, 4 },
            { CharacterType.Balance, 5 },
        };
    }
}
