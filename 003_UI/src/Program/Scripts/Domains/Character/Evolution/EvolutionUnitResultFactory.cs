/*
 * Builds an EvolutionUnitResult from the server response and attaches an episode only when one was
 * newly opened.
 */
using Program.Scripts.Domains.Episode;
using Program.Scripts.Domains.Episode.Character;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionUnitResultFactory
    {
        public static EvolutionUnitResult Make(App.Models.EvolutionUnitResult protobuf)
        {
            var detail = CharacterDetailFactory.Make(protobuf.unit);

            CharacterEpisode episode = null;
            // The null-conditional check covers both a missing wrapper and a missing inner
            // episode. Either case leaves episode null, and the state store then shows no popup.
            if (protobuf.newOpenEpisode?.newOpenEpisode != null)
            {
                episode = EpisodeFactory.Make(protobuf.newOpenEpisode.newOpenEpisode, detail.Character);
            }
            return new EvolutionUnitResult(detail,
                                       episode);
        }
    }
}
