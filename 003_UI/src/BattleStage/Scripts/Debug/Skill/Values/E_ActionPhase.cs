/*
 * Uses one bit per action phase (1, 2, 4, 8), so several phases combine by OR.
 */
using System;

namespace BattleStage.Scripts.Debug.Skill.Values
{
    [Flags]
    public enum E_ActionPhase
    {
        SuddenAttack = 0b0000_0001,
        MainTurnAction = 0b0000_0010,
        CounterAttack = 0b0000_0100,
        AdditionalAttack = 0b0000_1000,
    }
}
