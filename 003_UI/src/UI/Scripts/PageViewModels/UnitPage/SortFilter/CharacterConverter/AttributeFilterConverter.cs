/*
 * Turns an attribute type into a single-bit AttributeFilter flag based on the enum's integer
 * value.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterConverter
{
    public class AttributeFilterConverter
    {
        public static CharacterSortEnums.AttributeFilter Convert(CharacterAttributeType type)
        {
            var index = (int)type;
            // Example: value 3 gives 1 << 3 = 8, then 8 >> 1 = 4, so value n maps to bit n - 1.
            // Value 0 gives 1 >> 1 = 0, meaning no bit is set.
            int bitCast = 1 << index;

            return (CharacterSortEnums.AttributeFilter)(bitCast >> 1);
        }
    }
}
