/*
 * Compares nodes by agility including equipment bonuses. Each call recomputes a node's equipment
 * bonus values before reading them, and a node without equipment uses its base agility alone.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterAgilityComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            var xStrength = x.Strength.Agility;
            var yStrength = y.Strength.Agility;

            // The bonus is refreshed for this node before it is read, so the comparison uses the
            // current equipment.
            if (x.Equipments != null)
            {
                 x.Equipments.UpdateEquipmentsUpwordValue(x);
                 xStrength += x.Equipments.AgilityUpwordValue;
            }

            if (y.Equipments != null)
            {
                 y.Equipments.UpdateEquipmentsUpwordValue(y);
                 yStrength += y.Equipments.AgilityUpwordValue;
            }

            // The result is positive when x is higher. For example, x with 50 + 10 against y with
            // 55 gives 5, so x sorts after y in ascending order.
            return xStrength - yStrength;
        }
    }
}
