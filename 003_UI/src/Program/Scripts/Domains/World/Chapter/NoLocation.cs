/*
 * Placeholder ILocation for a chapter without map data; HasLocation is false.
 */
namespace Program.Scripts.Domains.World.Chapter
{
    public class NoLocation : ILocation
    {
        public NoLocation()
        {
        }

        public bool HasLocation => false; 
    }
}
