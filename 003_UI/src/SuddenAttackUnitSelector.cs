/*
 * Picks a unit for a sudden attack by running a lottery on each unit in list order. Only units
 * that exist and are deployed in their party take part. The first unit to win is returned, and
 * null is returned if none wins.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models;

public class SuddenAttackUnitSelector
{
    public SuddenAttackUnitSelector(List<CharacterUnit> units)
    {
        // The list is stored by reference, so the rotation in ChangeOrderUnits also reorders the
        // caller's list.
        Units = units;
    }

    private List<CharacterUnit> Units { get; set; }

    /// <summary>
    /// ランダムにユニット選出
    /// </summary>
    public CharacterUnit Select()
    {
        var settableUnits = SelectableUnits();
        foreach (var unit in settableUnits)
        {
            var shaked = BattleHelper.ExecModelLottery((float)unit.Status.SuddenAttackRate);
            if (shaked)
            {
                // After a win the list's first unit, whichever unit won, moves to the back. With
                // [A,B,C] and B winning, the order becomes [B,C,A].
                ChangeOrderUnits();
                return unit;
            }
        }
        return null;
    }

    private List<CharacterUnit> SelectableUnits()
    {
        return Units.FindAll(unit => unit.Exists && unit.FellowParty.IsDeployied(unit));
    }

    //抽選に漏れた場合は最後尾に移動
    private void ChangeOrderUnits()
    {
        var firstUnit = Units.First();
        Units.Remove(firstUnit);
        Units.Add(firstUnit);
    }
}
