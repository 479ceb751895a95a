/*
 * Gold cost paired with the grade it applies to. The state store looks it up by Grade.
 */
namespace Program.Scripts.Domains.Character.Evolution

{
    public class EvolutionConsumptionGold
    {
        public EvolutionConsumptionGold(int grade,int gold)
        {
            Grade = grade;
            Gold = gold;
        }

        public int Grade { get; }
        public int Gold { get; }
    }
}
