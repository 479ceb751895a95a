/*
 * Builds a domain Word from a Word DTO, wrapping its name, reading, description and timestamps in
 * value types. Unlike the static factories, Make is an instance method.
 */
using App.Models;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.Word;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Word
{
    public class WordFactory
    {
        public WordFactory()
        {
        }

        public Domains.Word.Word Make(App.Models.Word dto)
        {
            var id = new Domains.Word.ID((int) dto.ID);
            // A scenario ID of 0 means the word was not released by a scenario and becomes null;
            // for example, 12 becomes a scenario ID of 12.
            var releasedByScenarioId = dto.releasedByScenarioID == 0 ? null : new Program.Scripts.Domains.Episode.Scenario.ID((int) dto.releasedByScenarioID);
            return new Domains.Word.Word(
                id, 
                new Name(dto.name),
                new Yomi(dto.yomi),
                new Description(dto.description),
                new ReleasedAt(new UnixTime(dto.releasedAt)),
                new SeenAt(new UnixTime(dto.seenAt)),
                VoiceDictionary.FromWordIDAndResourceIDs(id, dto.voiceResourceIDs),
                dto.imageResourceID,
                releasedByScenarioId
            );
        }
    }
}
