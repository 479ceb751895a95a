/*
 * Sells characters by unique ID through the character repository. It is reached through a lazily
 * created shared instance or built with an injected repository. The profit items come back as the
 * repository's observable.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Sale;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class CharacterSaleComponent
    {
        private static CharacterSaleComponent _instance;
        private readonly ICharacterRepository _characterRepository;
        
        /// <summary>
        /// Public, so tests or callers can supply another repository; such an object is separate
        /// from Instance.
        /// </summary>
        public CharacterSaleComponent(ICharacterRepository characterRepository)
        {
            _characterRepository = characterRepository;
        }
        
        public static CharacterSaleComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
        
                _instance = new CharacterSaleComponent(CharacterRepository.GetInstance());
                return _instance;
            }
        }
        
        /// <summary>
        /// 売却
        /// </summary>
        public IObservable<IEnumerable<SellCharacterProfitItem>> Sale(IEnumerable<UniqueID> ids)
        {
            // The ID sequence is forwarded as given, and each profit item is whatever the
            // repository emits.
            return _characterRepository.Sale(ids);
        }
    }
}
