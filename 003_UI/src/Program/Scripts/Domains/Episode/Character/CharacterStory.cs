/*
 * Wraps one character's story scenario: it builds the character model from the payload, then turns
 * every normal episode into a CharacterEpisode tied to that same model. It starts with no secret
 * episodes.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Infrastructures.Factories.Character;

namespace Program.Scripts.Domains.Episode.Character
{
    public class CharacterStory
    {
        public CharacterStory(CharacterScenario protobuf)
        {
            // Must run before the episode conversion below, because that lambda reads
            // CharacterModel.
            CharacterModel = CharacterFactory.Make(protobuf.character);
            CharacterNormalEpisodes = protobuf.normalEpisodes
                .Select((episode, index) => EpisodeFactory.Make(episode, CharacterModel))
                .ToList();
            
            CharacterSecretEpisodes = new();
        }

        public Program.Scripts.Domains.Character.Character CharacterModel { get; }
        public List<CharacterEpisode> CharacterNormalEpisodes { get; }
        public List<CharacterEpisode> CharacterSecretEpisodes { get; }
    }
}
