/*
 * Lazy singleton that exposes the episode lists and the character episode read call by passing
 * each request unchanged to the repository singleton. It keeps no cache or state of its own beyond
 * the repository reference.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using UniRx;

namespace Program.Scripts.Domains.Episode
{
    public class EpisodeDataStore : IEpisodeDataStore
    {
        private static EpisodeDataStore _instance;

        public static EpisodeDataStore Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards; the constructor
                // is private, so this getter is the only way to obtain one.
                if (_instance != null) return _instance;

                _instance = new EpisodeDataStore(EpisodeRepository.Instance);
                return _instance;
            }
        }

        private readonly IEpisodeRepository _repository;

        private EpisodeDataStore(IEpisodeRepository repository)
        {
            _repository = repository;
        }

        public IObservable<List<MainStory>> GetMainStories()
        {
            return _repository.GetMainStories();
        }

        public IObservable<List<CharacterStory>> GetCharacerStories()
        {
            return _repository.GetCharacterStories();
        }

        public IObservable<IList<EventStory>> GetEventStories()
        {
            return _repository.GetEventStories();
        }

        public IObservable<CharacterEpisodeReadResult> ReadCharacterEpisode(ID id)
        {
            return _repository.ReadCharacterEpisode(id);
        }
    }
}
