/*
 * Exposes a user's equipment state: ID, current and max level, current and next-level experience,
 * and lock flag.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IUserEquipmentInformationViewModel
    {
        int UserEquipID { get; }
        int CurrentLevel { get; }
        int MaxLevel { get; }
        int CurrentLevelExperiencePoint { get; }
        int NextLevelExperiencePoint { get; }
        bool IsLock { get; }
    }
}
