/*
 * Holds fixed values for one gauge segment: the start and end experience within a level, the
 * level's span used as the fill denominator, and the tween time in seconds.
 */
namespace UI.Scripts.SubPage.Enhance
{
    public class CharacterEnhanceResultGaugePresentation
    {
        public CharacterEnhanceResultGaugePresentation
        (long beforeExperience, long afterExperience, long maXExperience, float animeTime)
        {
            BeforeExperience = beforeExperience;
            AfterExperience = afterExperience;
            MaxExperience = maXExperience;
            AnimeTime = animeTime;
        }

        public long BeforeExperience { get; }

        public long AfterExperience { get; }

        public long MaxExperience { get; }

        public float AnimeTime { get; }
    }
}
