/*
 * Builds a QuestEpisode by handing the whole episode protobuf to ScenarioFactory and wrapping the
 * scenario it returns.
 */
using Program.Scripts.Domains.Episode.Scenario;
using App.Models;

namespace Program.Scripts.Domains.Quest.QuestEpisode
{
	public class QuestEpisodeFactory
	{
		public QuestEpisodeFactory()
		{
		}

		public static QuestEpisode Make(App.Models.QuestEpisode protobuf)
		{
			var scenario = ScenarioFactory.Make(protobuf);
			return new QuestEpisode(scenario);
		}
	}
}
