/*
 * Wraps the Scenario that an episode quest plays, set once in the constructor.
 */
using Program.Scripts.Domains.Episode.Scenario;

namespace Program.Scripts.Domains.Quest.QuestEpisode
{
	public class QuestEpisode
	{
		public Scenario Scenario { get; private set; }

		public QuestEpisode(Scenario scenario)
		{
			Scenario = scenario;
		}
	}
}
