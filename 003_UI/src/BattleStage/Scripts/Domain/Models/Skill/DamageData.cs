/*
 * Immutable pair of an element and a float damage quantity; the constructor is the only place
 * either is set.
 */
using BattleStage.Scripts.Domain.BattleUnit;

namespace BattleStage.Scripts.Domain.Models.Skill
{
    public class DamageData
    {
        public Element Element { get; private set; }
        public float Quantity { get; private set; }

        public DamageData(Element element, float quantity)
        {
            Element = element;
            Quantity = quantity;
        }
    }
}
