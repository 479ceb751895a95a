/*
 * Gives screens one shared entry to episode data. The main, character and event story lists are
 * passed straight through from the episode data store. A character episode read is turned into a
 * CharacterEpisodeRead by EpisodeFactory.Make, together with the character passed in. The single
 * instance is built on the first access of Instance and is bound to EpisodeDataStore.Instance.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Main;
using Program.Scripts.Domains.Episode.Event;
using UniRx;

namespace Program.Scripts.Components.Episode
{
	public class EpisodeReadingComponent
	{
		private static EpisodeReadingComponent _instance;
		private readonly IEpisodeDataStore _dataStore;

		private EpisodeReadingComponent(EpisodeDataStore dataStore)
		{
			_dataStore = dataStore;
		}

		public static EpisodeReadingComponent Instance
		{
			get
			{
				if (_instance != null)
				{
					return _instance;
				}

				_instance = new EpisodeReadingComponent(EpisodeDataStore.Instance);

				return _instance;
			}
		}

		public IObservable<List<MainStory>> GetMainStories()
		{
			return _dataStore.GetMainStories();
		}

		public IObservable<List<CharacterStory>> GetCharacterStories()
		{
			return _dataStore.GetCharacerStories();
		}

        public IObservable<IList<EventStory>> GetEventStories()
        {
            return _dataStore.GetEventStories();
        }

		/// <summary>
		/// The character is not sent to the store; it is only paired with each result the store
		/// emits for the ID.
		/// </summary>
		public IObservable<CharacterEpisodeRead> ReadCharacterEpisode(ID id, Domains.Character.Character character)
		{
			return _dataStore.ReadCharacterEpisode(id)
				.Select(x => EpisodeFactory.Make(x, character));
		}
	}
}
