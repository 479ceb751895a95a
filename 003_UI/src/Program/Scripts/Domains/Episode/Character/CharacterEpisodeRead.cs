/*
 * Pairs a newly opened character episode with a reward, both fixed at construction.
 */
namespace Program.Scripts.Domains.Episode.Character
{
	public class CharacterEpisodeRead
	{
		public CharacterEpisodeRead(CharacterEpisode newOpenCharacterEpisode,
		                           CharacterEpisodeReward characterEpisodeReward)
		{
			NewOpenCharacterEpisode = newOpenCharacterEpisode;
			CharacterEpisodeReward = characterEpisodeReward;
		}

		public CharacterEpisode NewOpenCharacterEpisode { get; }

		public CharacterEpisodeReward CharacterEpisodeReward { get; }
	}
}
