/*
 * Concrete map location of a chapter: resource ids for the world map and vignette, plus the
 * vignette's name. HasLocation is always true, unlike NoLocation.
 */
using App.Models;

namespace Program.Scripts.Domains.World.Chapter
{
    public class Location : ILocation
    {
        public Location(string worldMapResourceId, string vignetteResourceId, string vignetteName)
        {
            WorldMapResourceID = worldMapResourceId;
            VignetteResourceID = vignetteResourceId;
            VignetteName = vignetteName;
        }

        public bool HasLocation => true;

        public string WorldMapResourceID { get; private set; }

        public string VignetteResourceID { get; private set; }

        public string VignetteName { get; private set; }
    }
}
