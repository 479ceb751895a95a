/*
 * Fetches full details for one owned character through a lazily created shared instance over
 * CharacterRepository.GetInstance(). There are two variants. The first is a plain lookup. The
 * second is a no-cache lookup meant to force fresh data after a change. Both return the repository
 * observable unchanged.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Skill;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Character
{
    public class GetCharacterDetailComponent
    {
        private static GetCharacterDetailComponent _instance;
        private ICharacterRepository _repository;

        private GetCharacterDetailComponent(ICharacterRepository repository)
        {
            _repository = repository;
        }
        
        public static GetCharacterDetailComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Created on the first read of Instance and reused afterward.
                _instance = new GetCharacterDetailComponent(CharacterRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// キャラクター詳細情報の取得
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IObservable<CharacterDetail> GetCharacterDetail(UniqueID id)
        {
            // Cache handling, if any, is up to the repository; this method only forwards the ID.
            return _repository.GetCharacterDetail(id);
        }
        
        /// <summary>
        /// キャラクター詳細情報の取得(キャッシュ不使用)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IObservable<CharacterDetail> GetCharacterDetailNoCache(UniqueID id)
        {
            // Use this after an action that changes the character so the detail shown is not a
            // stale cached copy.
            return _repository.GetCharacterDetailNoCache(id);
        }
    }
}
