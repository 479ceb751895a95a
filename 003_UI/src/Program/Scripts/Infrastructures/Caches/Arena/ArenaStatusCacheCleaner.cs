/*
 * Marker event type: publishing it through CacheCleaner.Clean empties ArenaCache's status slot,
 * and its own OnClean does nothing.
 */
using Program.Scripts.Infrastructures.Caches.Common;

namespace Program.Scripts.Infrastructures.Caches.Arena
{
    public class ArenaStatusCacheCleaner : ICacheCleanerEvent
    {
        public void OnClean()
        { }
    }
}
