/*
 * Keeps one list of Character objects in memory. Add replaces the list,
 * RemoveCachedCharactersWithIDs filters it by id, and Get hands it out as a single-value
 * observable.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Infrastructures.Caches.Common;
using Program.Scripts.Domains.Character;
using UniRx;

namespace Program.Scripts.Infrastructures.Caches.Character
{
    public class CharacterCache
    {
        List<global::Program.Scripts.Domains.Character.Character> _havingCharacterCache;

        public CharacterCache()
        {
            _havingCharacterCache = new List<global::Program.Scripts.Domains.Character.Character>();
        }

        public bool HasCache()
        {
            // An empty list counts as no cache, the same as the null left by Clear.
            return _havingCharacterCache != null && _havingCharacterCache.Count > 0;
        }

        public void Add(List<global::Program.Scripts.Domains.Character.Character> characters)
        {
            Clear();
            // Stores the caller's list reference itself, so later changes the caller makes to that
            // list show up here.
            _havingCharacterCache = characters;
        }

        public void RemoveCachedCharactersWithIDs(IEnumerable<int> ids)
        {
            if (!HasCache()) return;
            // Matches on UniqueID.Value; for example, ids {3, 7} against cached ids 1, 3 and 5
            // selects only the character with id 3.
            var characters =
                _havingCharacterCache.Where(character => ids.Contains(character.UniqueID.Value)).ToList();
            // Except builds a new list, so a list obtained earlier through Get still holds the
            // removed characters.
            _havingCharacterCache = _havingCharacterCache.Except(characters).ToList();
        }

        public IObservable<List<global::Program.Scripts.Domains.Character.Character>> Get()
        {
            // Emits the current reference, which is null after Clear.
            return Observable.Return(_havingCharacterCache);
        }

        public void Clear()
        {
            _havingCharacterCache = null;
        }
    }
}
