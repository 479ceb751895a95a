/*
 * Holds an equipment level together with the experience points for the current level and for the
 * next. UserData reads these three values through its own properties.
 */
namespace Program.Scripts.Domains.Equipment
{
    public class Level
    {
        public Level(int levelValue, int currentLevelExperiencePoint, int nextLevelExperiencePoint)
        {
            LevelValue = levelValue;
            CurrentLevelExperiencePoint = currentLevelExperiencePoint;
            NextLevelExperiencePoint = nextLevelExperiencePoint;
        }

        public int LevelValue { get; private set; }
        public int CurrentLevelExperiencePoint { get; private set; }
        public int NextLevelExperiencePoint { get; private set; }
    }
}
