/*
 * Builds the tutorial chapter as a fixed MainStory with chapter ID 0 and index 0, needing no
 * server data. It holds three TutorialEpisode entries numbered 1 to 3, and each of them uses
 * episode ID 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Episode.Main
{
    public class TutorialEpisode : MainEpisode
    {
        public TutorialEpisode(int index, string title, string sectionTitle) : base(new ID(0), index, title, sectionTitle)
        {
        }
    }

    public class TutorialStory : MainStory
    {
        public TutorialStory() : base(
            new World.Chapter.ID(0), 
            "Cpt0000", 
            0, 
            "神託の光", 
            new List<MainEpisode>(
                new List<TutorialEpisode>
                {
                    new(1, "運命は静かに幕開ける", "STORY1"),
                    new(2, "碧き天使の降臨", "STORY2"),
                    new(3, "暁紅の目醒め", "STORY3")
                }.Cast<MainEpisode>()))
        {
        }
    }
}
