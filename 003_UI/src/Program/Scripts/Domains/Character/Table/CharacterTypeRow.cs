/*
 * Pairs one string key with its CharacterType value, forming one row of CharacterTypeTable.
 */
namespace Program.Scripts.Domains.Character.Table
{
    public class CharacterTypeRow
    {
        public CharacterTypeRow(string stringVal, CharacterType enumVal)
        {
            StringVal = stringVal;
            EnumVal = enumVal;
        }

        public string StringVal { get; private set; }
        public CharacterType EnumVal { get; private set; }
    }
}
