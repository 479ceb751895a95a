/*
 * Outcome of an evolution: the evolved character's detail and the episode it unlocked, which is
 * null when none opened.
 */
using Program.Scripts.Domains.Episode.Character;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionUnitResult
    {
        public EvolutionUnitResult(CharacterDetail detail,CharacterEpisode episode)
        {
            CharacterDetail = detail;
            NewEpisode = episode;
        }

        public CharacterDetail CharacterDetail { get; }

        public CharacterEpisode NewEpisode { get; }
    }
}
