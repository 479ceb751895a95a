/*
 * Mutable bundle of the main, character and event story lists plus the initially selected episode
 * type and character. Setters fill it with no checks, and every property stays null or default
 * until assigned.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Episode
{
    public class EpisodeReadingAggregate
    {
        public List<CharacterStory> CharacterStories { get; set; }
        public List<MainStory> MainStories { get; set; }
        public IList<EventStory> EventStories { get; set; }
        
        public EpisodeType InitialEpisodeType { get; set; }
        
        /// <summary>
        /// FromCharacterページの時の初期表示のキャラクターID
        /// </summary>
        public GroupID InitialSelectCharaID { get; set; }

    }
}
