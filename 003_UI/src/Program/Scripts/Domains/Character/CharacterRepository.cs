/*
 * Gives the domain one shared access point for owned-character data and actions. The repository is
 * a lazily created single instance. Its only state is a CharacterLoader built on CharacterHttp
 * over the shared ApiClient. Every public method passes its arguments unchanged to that loader and
 * returns the loader's observable as is.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Infrastructures.Http.Character;
using Program.Scripts.Infrastructures.Loaders.Character;
using UniRx;

namespace Program.Scripts.Domains.Character
{
    public class CharacterRepository : ICharacterRepository
    {
        private static CharacterRepository _instance;

        private readonly CharacterLoader _havingCharacterLoader;

        /// <summary>
        /// No access modifier makes the constructor private, so from outside the class GetInstance
        /// is the only way to obtain a repository.
        /// </summary>
        CharacterRepository(CharacterLoader characterLoader)
        {
            _havingCharacterLoader = characterLoader;
        }

        /// <summary>
        /// The repository and its loader chain are built on the first call, and the same object is
        /// returned on every later call, so all callers share one loader.
        /// </summary>
        public static CharacterRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new CharacterRepository(new CharacterLoader(new CharacterHttp(ApiClient.GetInstance())));

            return _instance;
        }


        public IObservable<List<Character>> GetHavingList()
        {
            return _havingCharacterLoader.GetHavingList();
        }

        /// <summary>
        /// Unlike GetHavingList, this goes to a separate loader call scoped to the given game
        /// user's ID.
        /// </summary>
        public IObservable<List<Character>> GetHavingCharacterListOfGameUser(GameUser.ID gameUserID)
        {
            return _havingCharacterLoader.GetHavingCharacterListOfGameUser(gameUserID);
        }

        public IObservable<Unit> SeeCharacters(IEnumerable<Character> characters)
        {
            return _havingCharacterLoader.SeeCharacters(characters);
        }

        /// <summary>
        /// Both spellings of this method forward to the same loader call, GetHavingListNoCache, so
        /// they behave the same.
        /// </summary>
        public IObservable<List<Character>> GetHavingListNoCahce()
        {
            return _havingCharacterLoader.GetHavingListNoCache();
        }

        public IObservable<List<Character>> GetHavingListNoCache()
        {
            return _havingCharacterLoader.GetHavingListNoCache();
        }

        /// <summary>
        /// Attach and detach take the unit's ID and an equipment ID and return the updated
        /// Character from the loader.
        /// </summary>
        public IObservable<Character> AttachEquipment(ID unitID, int equipmentID)
        {
            return _havingCharacterLoader.AttachEquipment(unitID, equipmentID);
        }

        public IObservable<Character> DetachEquipment(ID unitID, int equipmentID)
        {
            return _havingCharacterLoader.DetachEquipment(unitID, equipmentID);
        }

        public IObservable<CharacterDetail> GetCharacterDetail(UniqueID id)
        {
            return _havingCharacterLoader.GetCharacterDetail(id);
        }

        /// <summary>
        /// Unlike GetCharacterDetail, this calls the loader's no-cache variant and passes the id as
        /// a named argument.
        /// </summary>
        public IObservable<CharacterDetail> GetCharacterDetailNoCache(UniqueID id)
        {
            return _havingCharacterLoader.GetCharacterDetailNoCache(id: id);
        }

        public IObservable<Character> UpdateLock(UniqueID id, bool isLock)
        {
            return _havingCharacterLoader.UpdateLock(id, isLock);
        }

        /// <summary>
        /// The base character and the material characters are given as UniqueIDs, and the loader's
        /// EnhanceResponse is returned unchanged.
        /// </summary>
        public IObservable<EnhanceResponse> EnhanceCharacter(UniqueID baseID, List<UniqueID> materialIDs)
        {
            return _havingCharacterLoader.EnhanceCharacter(baseID, materialIDs);
        }

        public IObservable<EvolutionUnitResult> Evolution(UniqueID id)
        {
            return _havingCharacterLoader.Evolution(id);
        }

        public IObservable<BreakLimitCharacterResult> BreakLimit(UniqueID id, int materialID)
        {
            return _havingCharacterLoader.BreakLimit(id, materialID);
        }

        public IObservable<List<BreakLimitMaterial>> GetBreakLimitMaterial()
        {
            return _havingCharacterLoader.GetBreakLimitMaterial();
        }

        public IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids)
        {
            return _havingCharacterLoader.Sale(ids);
        }

        /// <summary>
        /// This takes ID values, not the UniqueID used by the single-detail calls, and yields one
        /// list of details.
        /// </summary>
        public IObservable<List<CharacterDetail>> GetByIdList(List<ID> idList)
        {
            return _havingCharacterLoader.GetByIdList(idList);
        }

        public IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable()
        {
            return _havingCharacterLoader.GetEnhancementConsumeGoldTable();
        }
    }
}
