/*
 * Toggles the lock flag of one owned character through the character repository and returns the
 * updated character. The shared instance is created on first access from
 * CharacterRepository.GetInstance().
 */
using Program.Scripts.Domains.Character;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class CharacterUpdateLockComponent
    {
        private static CharacterUpdateLockComponent _instance;
        private ICharacterRepository _repository;
        
        /// <summary>
        /// The repository UpdateLock calls, assigned by the constructor.
        /// </summary>
        private readonly ICharacterRepository _characterRepository;
        
        
        public CharacterUpdateLockComponent(ICharacterRepository characterRepository)
        {
            _characterRepository = characterRepository;
        }
        
        public static CharacterUpdateLockComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
        
                _instance = new CharacterUpdateLockComponent(CharacterRepository.GetInstance());
                return _instance;
            }
        }
        
        /// <summary>
        /// ロック状態の切り替え
        /// </summary>
        public IObservable<Domains.Character.Character> UpdateLock(UniqueID id, bool isLock)
        {
            // isLock gives the target state, so passing true on an already locked character still
            // sends a request.
            return _characterRepository.UpdateLock(id, isLock);
        }
    }
}
