/*
 * Current level and level cap, both as plain ints.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterLevelViewModel
    {
        int CurrentLevel { get; }

        int MaxLevel { get; }
    }
}
