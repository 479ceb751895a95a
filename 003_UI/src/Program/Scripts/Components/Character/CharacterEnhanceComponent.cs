/*
 * Groups the calls used for character enhancement over one lazily created instance backed by
 * CharacterRepository.GetInstance(). Enhance sends a base character and the material characters.
 * The owned-character getters come in a cached variant and a no-cache variant, and the enhancement
 * cost table is fetched separately. Each method returns the repository observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class CharacterEnhanceComponent
    {
        private static CharacterEnhanceComponent _instance;
        private ICharacterRepository _repository;

        private CharacterEnhanceComponent(ICharacterRepository repository)
        {
            _repository = repository;
        }
        
        public static CharacterEnhanceComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Built once on first access; the private constructor means callers can only reach
                // this shared instance.
                _instance = new CharacterEnhanceComponent(CharacterRepository.GetInstance());
                return _instance;
            }
        }
        
        /// <summary>
        /// 強化
        /// </summary>
        /// <returns></returns>
        public IObservable<EnhanceResponse> Enhance(UniqueID baseID, List<UniqueID> materialIDs)
        {
            // The material list is forwarded as given, so an empty or duplicated list is left for
            // the repository to handle.
            return _repository.EnhanceCharacter(baseID, materialIDs);
        }
        
        /// <summary>
        /// ユーザーが所持しているキャラクターを取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<Domains.Character.Character>> GetHivingCharacterList()
        {
            return _repository.GetHavingList();
        }
        
        /// <summary>
        /// ユーザーが所持しているキャラクターを取得(キャッシュ不使用)
        /// </summary>
        /// <returns></returns>
        public IObservable<List<Domains.Character.Character>> GetHivingCharacterListNoCache()
        {
            // Unlike GetHavingCharacterComponent.GetHavingCharacterListNoCache, this does not push
            // the fetched list into HavingData.
            return _repository.GetHavingListNoCahce();
        }
        
        /// <summary>
        /// 強化消費オーラテーブルを取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<CharacterEnhancementGold>> GetEnhancementConsumeGoldTable()
        {
            // Returns the enhancement cost table as a list of CharacterEnhancementGold entries.
            return _repository.GetEnhancementConsumeGoldTable();
        }
    }
}
