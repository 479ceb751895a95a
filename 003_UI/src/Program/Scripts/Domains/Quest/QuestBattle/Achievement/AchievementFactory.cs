/*
 * Builds an Achievement from its protobuf model through the protobuf constructor.
 */
namespace Program.Scripts.Domains.Quest.QuestBattle.Achievement
{
	public static class AchievementFactory
	{
		public static Achievement Make(App.Models.Achievement protobuf)
		{
			return new Achievement(protobuf);
		}
	}
}
