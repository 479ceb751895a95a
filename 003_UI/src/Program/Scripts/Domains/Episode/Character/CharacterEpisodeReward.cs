/*
 * Reward for a character episode: the item name, resource ID and count.
 */
using App.Models;

namespace Program.Scripts.Domains.Episode.Character
{
	public class CharacterEpisodeReward
	{
		public CharacterEpisodeReward(string name, string resourceID, int count)
		{
			Name = name;
			ResourceID = resourceID;
			Count = count;
		}

		public string Name { get; }

		public string ResourceID { get; }

		public int Count { get; }

		/// <summary>
		/// Fixed counts by kind: Episode1 gives 5, Episode2 gives 15, and any other kind gives 0.
		/// </summary>
		public static int RewardCount(EpisodeKind episodeKind)
		{
			switch (episodeKind)
			{
				case EpisodeKind.Episode1:
					return 5;
				case EpisodeKind.Episode2:
					return 15;
				default:
					return 0;
			}
		}
	}
}
