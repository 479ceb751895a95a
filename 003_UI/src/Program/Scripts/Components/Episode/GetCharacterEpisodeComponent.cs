/*
 * Holds one shared instance, created by the static constructor on first use of the type and bound
 * to EpisodeDataStore.Instance. It has no public members besides Instance.
 */
using Program.Scripts.Domains.Episode;

namespace Program.Scripts.Components.Episode
{
	public class GetCharacterEpisodeComponent
	{
		static GetCharacterEpisodeComponent()
		{
			Instance = new GetCharacterEpisodeComponent(EpisodeDataStore.Instance);
		}

		private readonly EpisodeDataStore _dataStore;

		private GetCharacterEpisodeComponent(EpisodeDataStore dataStore)
		{
			_dataStore = dataStore;
		}

		public static GetCharacterEpisodeComponent Instance { get; }
	}
}
