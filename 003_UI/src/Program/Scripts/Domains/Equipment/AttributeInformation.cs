/*
 * Holds two classification facts about an equipment item, its EquipType and whether it is a
 * material item, both set once in the constructor.
 */
namespace Program.Scripts.Domains.Equipment
{
    public class AttributeInformation
    {
        public EquipType EquipType { get; private set; }

        public bool IsMaterialItem { get; private set; }

        public AttributeInformation(EquipType equipType, bool isMaterialItem)
        {
            EquipType = equipType;
            IsMaterialItem = isMaterialItem;
        }
    }
}
