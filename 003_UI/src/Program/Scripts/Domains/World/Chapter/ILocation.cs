/*
 * Exposes only a read-only bool, HasLocation, and no other members.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public interface ILocation
    {
        bool HasLocation { get; }
    }
}
