/*
 * Wraps ICharacterHttp with two caches, both created by the constructor: CharacterCache holds the
 * owned-character list and CharactersDetailCache holds details keyed by UniqueID. Reads check the
 * cache first, fall back to HTTP and store what arrives. The NoCache variants skip the check and
 * store the fresh result. Seeing characters clears the list cache and selling removes the sold IDs
 * from it, so the next GetHavingList reflects the change. The remaining calls pass straight
 * through without touching either cache.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Infrastructures.Caches.Character;
using Program.Scripts.Infrastructures.Http.Character;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.Character
{
    public class CharacterLoader
    {
        private readonly CharacterCache _cache;
        private readonly CharactersDetailCache _characterCache;
        private readonly ICharacterHttp _havingCharacterHttp;

        public CharacterLoader(ICharacterHttp http)
        {
            this._cache = new CharacterCache();
            this._characterCache = new CharactersDetailCache();
            this._havingCharacterHttp = http;
        }

        public IObservable<List<Domains.Character.Character>> GetHavingList()
        {
            // On a hit, the cache's own observable is returned and no request is made.
            if (this._cache.HasCache())
            {
                return this._cache.Get();
            }

            return this._havingCharacterHttp.GetHavingList()
                .First(characters =>
                {
                    this._cache.Add(characters);
                    return true;
                });
        }

        public IObservable<List<Domains.Character.Character>> GetHavingCharacterListOfGameUser(Domains.GameUser.ID gameUserID)
        {
            return this._havingCharacterHttp.GetHavingListOfGameUser(gameUserID);
        }

        public IObservable<Unit> SeeCharacters(IEnumerable<Domains.Character.Character> characters)
        {
            // The list cache is cleared for each emitted Unit, so the next GetHavingList fetches
            // again after the server has recorded the change.
            return this._havingCharacterHttp.SeeCharacters(characters)
                .Do(_ => this._cache.Clear());
        }

        public IObservable<List<Domains.Character.Character>> GetHavingListNoCache()
        {
            // Works like GetHavingList minus the cache check. The fetched list is still handed to
            // the cache with Add, so later GetHavingList calls can reuse it.
            return this._havingCharacterHttp.GetHavingList()
                .First(characters =>
                {
                    this._cache.Add(characters);
                    return true;
                });
        }

        public IObservable<CharacterDetail> GetCharacterDetail(UniqueID id)
        {
            // A hit is wrapped in Observable.Return, so subscribers receive the cached detail at
            // once with no request.
            if (this._characterCache.IsCharacterDetailCache(id))
            {
                return Observable.Return(this._characterCache.GetCharacterDetailCache(id));
            }

            return this._havingCharacterHttp.GetCharacterDetail(id)
                .Do(character => this._characterCache.UpdateCharacterCache(id, character)).First();
        }

        public IObservable<CharacterDetail> GetCharacterDetailNoCache(UniqueID id)
        {
            // Clearing happens at call time, before subscription, so the old entry is gone even if
            // the request later fails or is never subscribed.
            this._characterCache.CharacterCacheClear(id);

            return this._havingCharacterHttp.GetCharacterDetail(id)
                .Do(character => this._characterCache.UpdateCharacterCache(id, character)).First();
        }

        public IObservable<Domains.Character.Character> UpdateLock(UniqueID id, bool isLock)
        {
            // Neither cache is touched here. A list or detail already cached keeps the lock state
            // it held until a NoCache call or a clear refetches it.
            return this._havingCharacterHttp.UpdateLock(id, isLock);
        }

        public IObservable<EnhanceResponse> EnhanceCharacter(UniqueID baseID, List<UniqueID> materialIDs)
        {
            return this._havingCharacterHttp.EnhanceCharacter(baseID, materialIDs);
        }

        public IObservable<EvolutionUnitResult> Evolution(UniqueID id)
        {
            return this._havingCharacterHttp.Evolution(id);
        }

        public IObservable<BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID)
        {
            return this._havingCharacterHttp.BreakLimit(id, materialID);
        }

        public IObservable<List<BreakLimitMaterial>> GetBreakLimitMaterial()
        {
            return this._havingCharacterHttp.GetBreakLimitMaterial();
        }

        public IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids)
        {
            return this._havingCharacterHttp.Sale(ids)
                .First(result =>
                {
                    // The ids sequence is enumerated again here, after the sale response, so it
                    // must yield the same IDs both times. Each ID is reduced to its Value before
                    // removal.
                    this._cache.RemoveCachedCharactersWithIDs(ids.Select(id => id.Value));
                    return true;
                });
        }

        /// <summary>
        /// Takes ID rather than the UniqueID used by the detail methods, and its results bypass the
        /// detail cache.
        /// </summary>
        public IObservable<List<CharacterDetail>> GetByIdList(List<ID> idList)
        {
            return this._havingCharacterHttp.GetByIdList(idList);
        }

        public IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable()
        {
            return this._havingCharacterHttp.GetEnhancementConsumeGoldTable();
        }

        public IObservable<Domains.Character.Character> AttachEquipment(ID unitID, int equipmentID)
        {
            return this._havingCharacterHttp.AttachEquipment(unitID, equipmentID);
        }

        public IObservable<Domains.Character.Character> DetachEquipment(ID unitID, int equipmentID)
        {
            return this._havingCharacterHttp.DetachEquipment(unitID, equipmentID);
        }
    }
}
