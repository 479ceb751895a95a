
/*
 * Bundles the episode sort with four character filters (world, grade, attribute and ability type)
 * and page-level reset and change handlers. It differs from ICharacterSortFilterViewModel only in
 * its sort member.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterEpisodeSortFilterViewModel
    {
        ICharacterEpisodeSortViewModel CharacterEpisodeSortViewModel { get; }
        
        ICharacterAffiliationWorldFilterViewModel CharacterAffiliationWorldFilterViewModel { get; }
        
        ICharacterGradeFilterViewModel CharacterGradeFilterViewModel { get; }
        
        ICharacterAttributeFilterViewModel CharacterAttributeFilterViewModel { get; }
        
        ICharacterAbilityTypeViewModel CharacterAbilityTypeViewModel { get; }

        void OnClickResetButton();

        void OnClickChangeButton();
    }
}
