/*
 * Mana display. The alias pins Element to the battle-unit type, ahead of any Element imported
 * through a using-namespace directive.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Element = BattleStage.Scripts.Domain.BattleUnit.Element;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IManaViewModel
    {
        Element ManaType { get; }
    }
}
