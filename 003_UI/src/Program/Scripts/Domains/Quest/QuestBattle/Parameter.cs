/*
 * Holds a battle's quest mana and recommended element in readonly fields set at construction.
 */
using BattleStage.Scripts.Domain.BattleUnit;

namespace Program.Scripts.Domains.Quest.QuestBattle
{
    public class Parameter
    {
        public readonly QuestMana QuestMana;
        public readonly Element RecommendedMana;

        public Parameter(QuestMana questMana, Element recommendedMana)
        {
            QuestMana = questMana;
            RecommendedMana = recommendedMana;
        }
    }
}
