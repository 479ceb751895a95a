/*
 * Read-only view of a character's stats. Level and HP are integers, and every other stat,
 * including all the rate values, is a float. Each member carries Vexe's Show attribute, so
 * inspectors built on Vexe display it.
 */
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models
{
    public interface ICharacterStatus
    {
        [Show] int Level { get; }
        [Show] int HP { get; }
        [Show] float Attack { get; }
        [Show] float Defence { get; }
        [Show] float Agility { get; }
        [Show] float Hate { get; }
        [Show] float BadStateAffectRate { get; }
        [Show] float BadStateResistRate { get; }
        [Show] float EvadeRate { get; }
        [Show] float BlockRate { get; }
        [Show] float CriticalAttackRate { get; }
        [Show] float CriticalDamageMultipleRate { get; }
        [Show] float AdditionalAttackRate { get; }
        [Show] float SuddenAttackRate { get; }
        [Show] float CounterAttackRate { get; }
    }
}
