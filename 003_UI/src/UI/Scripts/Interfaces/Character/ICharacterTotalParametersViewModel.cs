/*
 * Holds two parameter sets of the same shape, one for the character and one for equipment.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterTotalParametersViewModel
    {
        ICharacterParametersViewModel CharacterParameters { get; }

        ICharacterParametersViewModel EquipmentParameters { get; }
    }
}
