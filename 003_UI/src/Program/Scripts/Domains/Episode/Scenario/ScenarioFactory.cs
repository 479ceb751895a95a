/*
 * Builds a Scenario from a QuestEpisode protobuf message, putting its number and name into a
 * Parameter and wrapping scenarioId in a scenario ID.
 */
using App.Models;
using Program.Scripts.Domains.Episode.Scenario;

namespace Program.Scripts.Domains.Episode.Scenario {
    public class ScenarioFactory {
        public static Scenario Make(QuestEpisode protobuf) {
            var parameter = new Parameter(
                protobuf.number,
                protobuf.name
            );
            return new Scenario(new ID(protobuf.scenarioId), parameter);
        }
    }
}
