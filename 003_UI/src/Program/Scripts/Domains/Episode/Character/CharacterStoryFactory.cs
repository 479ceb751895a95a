/*
 * Static entry point that turns one character scenario payload into a CharacterStory.
 */
using App.Models;

namespace Program.Scripts.Domains.Episode.Character
{
    public static class CharacterStoryFactory
    {
        public static CharacterStory Make(CharacterScenario protobuf)
        {
            return new CharacterStory(protobuf);
        }
    }
}
