/*
 * Reads the characters owned by the current user or by another game user, and marks characters as
 * seen, through one lazily created shared instance over CharacterRepository.GetInstance(). The
 * no-cache owned-list variant also writes the fetched list into HavingData.Instance. Other methods
 * only return repository results and change no local state.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Sale;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class GetHavingCharacterComponent
    {
        private static GetHavingCharacterComponent _instance;
        
        private readonly ICharacterRepository _characterRepository;

        private GetHavingCharacterComponent(ICharacterRepository characterRepository)
        {
            _characterRepository = characterRepository;
        }
        
        public static GetHavingCharacterComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Created on first access; later reads return the same object.
                _instance = new GetHavingCharacterComponent(CharacterRepository.GetInstance());
                return _instance;
            }
        }

        /// <summary>
        /// ユーザーが所持しているキャラクターを取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<Domains.Character.Character>> GetHavingCharacterList()
        {
            // Cached owned list for the current user; unlike the no-cache variant, it leaves
            // HavingData untouched.
            return _characterRepository.GetHavingList();
        }
        
        /// <summary>
        /// 対象のゲームユーザーが所持しているキャラクターを取得
        /// </summary>
        /// <returns></returns>
        public IObservable<List<Domains.Character.Character>> GetHavingCharacterListOfGameUser(Domains.GameUser.ID gameUserID)
        {
            // Takes a game user ID, so it can list another player's characters.
            return _characterRepository.GetHavingCharacterListOfGameUser(gameUserID);
        }
        
        public IObservable<UniRx.Unit> SeeCharacters(IEnumerable<Domains.Character.Character> characters)
        {
            // Forwards the characters to the repository and emits Unit when done; the characters
            // passed in are not changed here.
            return _characterRepository.SeeCharacters(characters);
        }
        
        public IObservable<List<Domains.Character.Character>> GetHavingCharacterListNoCache()
        {
            // Do runs UpdateCharacterList on each emitted list before subscribers receive it, so
            // HavingData matches what the caller sees. If the fetch fails, HavingData keeps its
            // previous list.
            return _characterRepository.GetHavingListNoCache().Do(list => HavingData.Instance.UpdateCharacterList(list));
        }
    }
}
