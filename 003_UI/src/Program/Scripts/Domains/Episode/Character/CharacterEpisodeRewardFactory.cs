/*
 * Builds an episode reward from the protobuf, taking the name and resource ID from its item and
 * casting the count to int.
 */
using App.Models;

namespace Program.Scripts.Domains.Episode.Character
{
	public static class CharacterEpisodeRewardFactory
	{
		public static CharacterEpisodeReward Make(EpisodeReward protobuf)
		{
			var name = protobuf.item.name;
			var resourceID = protobuf.item.resourceID;
			var count = (int) protobuf.count;

			return new CharacterEpisodeReward(name, resourceID, count);
		}
	}
}
