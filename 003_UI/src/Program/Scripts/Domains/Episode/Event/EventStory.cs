/*
 * Immutable event chapter holding its chapter ID, resource ID, chapter number, title and episode
 * list. The ID is the world chapter ID type, not the episode ID, and the episode list is kept as
 * passed in, not copied.
 */
using System.Collections.Generic;

namespace Program.Scripts.Domains.Episode.Event
{
    public class EventStory
    {
        public EventStory(Program.Scripts.Domains.World.Chapter.ID chapterID, string resourceID, int chapterIndex, string title, List<Episode> episodes)
        {
            ID = chapterID;
            ResourceID = resourceID;
            ChapterNumber = chapterIndex;
            Title = title;
            Episodes = episodes;
        }

        public Program.Scripts.Domains.World.Chapter.ID ID { get; }
        public int ChapterNumber { get; }
        public string ResourceID { get; }
        public string Title { get; }
        public List<Episode> Episodes { get; }
    }
}
