/*
 * Compares nodes by attack including equipment bonuses. Each call recomputes a node's equipment
 * bonus values before reading them, and a node without equipment uses its base attack alone.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterAttackComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            var xStrength = x.Strength.Attack;
            var yStrength = y.Strength.Attack;
            
            // The bonus is refreshed for this node before it is read, so the comparison uses the
            // current equipment.
            if (x.Equipments != null)
            {
                x.Equipments.UpdateEquipmentsUpwordValue(x);
                xStrength += x.Equipments.AttackUpwordValue;
            }

            if (y.Equipments != null)
            {
                y.Equipments.UpdateEquipmentsUpwordValue(y);
                yStrength += y.Equipments.AttackUpwordValue;
            }

            // A negative result puts x first in ascending order. For example, x with 100 against y
            // with 120 gives -20.
            return xStrength - yStrength;
        }
    }
}
