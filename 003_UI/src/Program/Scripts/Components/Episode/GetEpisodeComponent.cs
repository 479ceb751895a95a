/*
 * Keeps one shared instance, built in the static constructor from EpisodeDataStore.Instance. The
 * public constructor also lets another EpisodeDataStore be passed in.
 */
using Program.Scripts.Domains.Episode;

namespace Program.Scripts.Components.Episode
{
	public class GetEpisodeComponent
	{
		static GetEpisodeComponent()
		{
			Instance = new GetEpisodeComponent(EpisodeDataStore.Instance);
		}

		private readonly IEpisodeDataStore _dataStore;

		public GetEpisodeComponent(EpisodeDataStore dataStore)
		{
			_dataStore = dataStore;
		}

		public static GetEpisodeComponent Instance { get; }
	}
}
