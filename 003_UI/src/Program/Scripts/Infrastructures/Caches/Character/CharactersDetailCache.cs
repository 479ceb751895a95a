/*
 * Keeps CharacterDetail objects keyed by UniqueID; UpdateCharacterCache fills the map, and callers
 * read it after checking IsCharacterDetailCache. The constructor listens on CacheCleaner for
 * CharacterDetailCacheCleaner events and removes the entry for the id each event carries.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Infrastructures.Caches.Common;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.Character
{
    public class CharactersDetailCache
    {
        private readonly Dictionary<UniqueID, CharacterDetail> _characterCache;

        public CharactersDetailCache()
        {
            _characterCache = new Dictionary<UniqueID, CharacterDetail>();

            CacheCleaner.Observable<CharacterDetailCacheCleaner>().Subscribe(x =>
            {
                CharacterCacheClear(x.UniqueID);
            });
        }

        public bool IsCharacterDetailCache(UniqueID id)
        {
            return _characterCache.ContainsKey(id);
        }

        public CharacterDetail GetCharacterDetailCache( UniqueID id)
        {
            // The indexer throws KeyNotFoundException for an id that was never stored, so call
            // IsCharacterDetailCache first.
            return _characterCache[id];
        }

        public void UpdateCharacterCache(UniqueID id, CharacterDetail character)
        {
            // The indexer set either adds a new entry or overwrites an existing detail for the
            // same id.
            _characterCache[id] = character;
        }

        public void CharacterCacheClear(UniqueID id)
        {
            if (_characterCache.ContainsKey(id))
            {
                _characterCache.Remove(id);
            }
        }

    }
}
