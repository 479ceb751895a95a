/*
 * Maps lowercase type strings to CharacterType values, with an empty string standing for None.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Character.Table
{
    public static class CharacterTypeTable
    {
        /// <summary>
        /// An iterator, so each enumeration creates new row objects. They come in the fixed order
        /// None, Attacker, Defender, Healer, Tricky, Balance.
        /// </summary>
        public static IEnumerable<CharacterTypeRow> GetCharacterTypeTable
        {
            get
            {
                yield return new CharacterTypeRow(string.Empty, CharacterType.None);
                yield return new CharacterTypeRow("attacker", CharacterType.Attacker);
                yield return new CharacterTypeRow("defender", CharacterType.Defender);
                yield return new CharacterTypeRow("healer", CharacterType.Healer);
                yield return new CharacterTypeRow("tricky", CharacterType.Tricky);
                yield return new CharacterTypeRow("balance", CharacterType.Balance);
            }
        }
    }
}
