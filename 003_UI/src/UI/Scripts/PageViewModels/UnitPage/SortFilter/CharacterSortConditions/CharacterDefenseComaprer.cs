/*
 * Orders character list nodes by defense: each node's base Defense plus, when the node has
 * equipment, the equipment defense bonus refreshed just before it is read.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterDefenseComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            var xValue = x.Strength.Defense;
            var yValue = y.Strength.Defense;
            if (x.Equipments != null)
            {
                x.Equipments.UpdateEquipmentsUpwordValue(x);
                xValue += x.Equipments.DefenceUpwordValue;
            }

            if (y.Equipments != null)
            {
                y.Equipments.UpdateEquipmentsUpwordValue(y);
                yValue += y.Equipments.DefenceUpwordValue;
            }

            // The sign of the difference decides the order; for example, 100 + 20 = 120 against
            // 130 returns -10, which places x first in an ascending sort.
            return xValue - yValue;
        }
    }
}
