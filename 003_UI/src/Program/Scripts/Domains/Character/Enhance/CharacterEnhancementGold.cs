/*
 * Gold spent per material when enhancing a base character of a given grade.
 */
namespace Program.Scripts.Domains.Character.Enhance
{
    public class CharacterEnhancementGold
    {
        public CharacterEnhancementGold(int grade, int gold)
        {
            CharacterGrade = grade;
            ConsumeGold = gold;
        }

        public int CharacterGrade { get; }
        public int ConsumeGold { get; }
    }
}
