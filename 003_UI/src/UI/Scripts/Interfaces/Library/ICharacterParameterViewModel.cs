/*
 * Stat ranges for one grade: the maximum level and a min-max pair for each of HP, attack, defense
 * and agility.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Library
{
    public interface ICharacterParameterViewModel
    {
        /// <summary>
        /// Grade, the same kind of value IParametersListLibraryViewModel steps through.
        /// </summary>
        int Grade { get; }
        int MaxLevel { get; }
        int MinHp { get; }
        int MaxHp { get; }
        int MinAttack { get; }
        int MaxAttack { get; }
        int MinDefense { get; }
        int MaxDefense { get; }
        int MinAgility { get; }
        int MaxAgility { get; }

    }
}
