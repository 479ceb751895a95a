/*
 * Builds an EventStory from an event scenario payload, converting each episode with
 * EpisodeFactory.Make and passing chapterIndex through as the chapter number.
 */
using System.Linq;
using App.Models;

namespace Program.Scripts.Domains.Episode.Event
{
    public class EventStoryFactory
    {
        public static EventStory Make(EventScenario protobuf)
        {
            var episodes = protobuf.episodes.Select(EpisodeFactory.Make).ToList();
            return new EventStory(new Program.Scripts.Domains.World.Chapter.ID(protobuf.chapterId), protobuf.resourceID, protobuf.chapterIndex,
                protobuf.chapterTitle, episodes);
        }
    }
}
