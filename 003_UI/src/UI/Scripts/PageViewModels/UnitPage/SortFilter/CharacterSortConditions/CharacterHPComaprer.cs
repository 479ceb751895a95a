/*
 * Orders character list nodes by HP: each node's base Hp plus, when the node has equipment, the
 * equipment HP bonus refreshed just before it is read.
 */
using System.Collections.Generic;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions
{
    public class CharacterHPComaprer : IComparer<CharacterListNodeViewModel>
    {
        public int Compare(CharacterListNodeViewModel x, CharacterListNodeViewModel y)
        {
            var xValue = x.Strength.Hp;
            var yValue = y.Strength.Hp;
            if (x.Equipments != null)
            {
                x.Equipments.UpdateEquipmentsUpwordValue(x);
                xValue += x.Equipments.HpUpwordValue;
            }

            if (y.Equipments != null)
            {
                y.Equipments.UpdateEquipmentsUpwordValue(y);
                yValue += y.Equipments.HpUpwordValue;
            }

            // The sign of the difference decides the order; for example, 500 against 450 + 80 =
            // 530 returns -30, which places x first in an ascending sort.
            return xValue - yValue;
        }
    }
}
