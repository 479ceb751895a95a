
/*
 * Bundles the character sort with world, grade, attribute and ability-type filters and page-level
 * reset and change handlers. The episode variant swaps only the sort member.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterSortFilterViewModel
    {
        ICharacterSortViewModel CharacterSortViewModel { get; }
        
        ICharacterAffiliationWorldFilterViewModel CharacterAffiliationWorldFilterViewModel { get; }
        
        ICharacterGradeFilterViewModel CharacterGradeFilterViewModel { get; }
        
        ICharacterAttributeFilterViewModel CharacterAttributeFilterViewModel { get; }
        
        ICharacterAbilityTypeViewModel CharacterAbilityTypeViewModel { get; }

        void OnClickResetButton();

        void OnClickChangeButton();
    }
}
