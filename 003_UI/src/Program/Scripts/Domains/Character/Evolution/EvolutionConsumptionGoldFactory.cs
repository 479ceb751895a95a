/*
 * Converts one protobuf gold entry into the domain type by casting fromGrade and consumeGold to
 * int.
 */
namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionConsumptionGoldFactory
    {
        public static EvolutionConsumptionGold Make(App.Models.EvolutionGold protobuf)
        {
            var grade = (int)protobuf.fromGrade;
            var gold = (int)protobuf.consumeGold;

            return new EvolutionConsumptionGold(grade, gold);
        }
    }
}
