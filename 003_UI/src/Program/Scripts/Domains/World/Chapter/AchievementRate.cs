/*
 * Per-difficulty achievement rates of a chapter, each an int. A difficulty counts as cleared only
 * when its rate equals exactly 100.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public class AchievementRate
    {
        private const int COMPLETE_ACHIEVEMENT_RATE = 100;
        public AchievementRate(int easy, int normal, int hard)
        {
            Easy = easy;
            Normal = normal;
            Hard = hard;

        }

        public int Easy {  get; private set;}
        public int Normal { get; private set; }
        public int Hard { get; private set; }

        /// <summary>
        /// Strict equality: 99 gives false, and so would any value above 100.
        /// </summary>
        public bool IsEasyCleard => Easy == COMPLETE_ACHIEVEMENT_RATE;
        public bool IsNormalCleard => Normal == COMPLETE_ACHIEVEMENT_RATE;
        public bool IsHardCleard => Hard == COMPLETE_ACHIEVEMENT_RATE;
    }
}
