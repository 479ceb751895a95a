/*
 * Episode kinds numbered from 1, so a default value of 0 matches no member.
 */
#nullable enable


namespace Program.Scripts.Domains.Episode.Character
{
    public enum EpisodeKind
    {
        Episode1 = 1,
        Episode2 = 2,
        R18      = 3,
    }
}
