/*
 * Event carrying one character's UniqueID; published through CacheCleaner.Clean, it makes
 * CharactersDetailCache drop that single entry, while its own OnClean does nothing.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Infrastructures.Caches.Common;

namespace Program.Scripts.Infrastructures.Caches.Character
{
    public class CharacterDetailCacheCleaner:ICacheCleanerEvent
    {
        public UniqueID UniqueID { get; }

        public CharacterDetailCacheCleaner(UniqueID uniqueID)
        {
            this.UniqueID = uniqueID;
        }
        
        public void OnClean()
        {
        }
    }
}
