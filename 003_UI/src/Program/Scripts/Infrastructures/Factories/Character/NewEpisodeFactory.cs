/*
 * Wraps only the ID of a newly released episode in a ReleaseNewEpisode model.
 */
using App.Models;
using Program.Scripts.Domains.Character;

namespace Program.Scripts.Infrastructures.Factories.Character
{
    public static class NewEpisodeFactory
    {
        public static ReleaseNewEpisode Make(NewEpisode newEpisode)
        {
            return new ReleaseNewEpisode(newEpisode.id);
        }
    }
}
