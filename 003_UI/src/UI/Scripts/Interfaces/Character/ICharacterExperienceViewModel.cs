/*
 * Groups three experience figures, all typed long rather than the int used by the level and
 * parameter interfaces here.
 */
namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterExperienceViewModel
    {
        /// <summary>経験値取得</summary>
        long Experience { get; }

        /// <summary>現LVの経験値を取得</summary>
        long CurrentLevelExperience { get; }

        /// <summary>LVUPに必要な経験値の取得</summary>
        long NextLevelExperience { get; }
    }
}
