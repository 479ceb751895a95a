/*
 * Sets or clears a character's lock by passing the unique ID and flag to a character repository,
 * either one given to the constructor or, through GetInstance, the repository singleton.
 */
using UniRx;

namespace Program.Scripts.Domains.Character
{
    public class CharacterUpdateLockCommand : ICharacterUpdateLockCommand
    {
        private static CharacterUpdateLockCommand _instance;

        ICharacterRepository _characterRepository;

        public CharacterUpdateLockCommand(ICharacterRepository characterRepository)
        {
            _characterRepository = characterRepository;
        }

        public static CharacterUpdateLockCommand GetInstance()
        {
            // The first call creates and caches the instance; later calls return that same cached
            // object.
            if (_instance == null)
            {
                _instance = new CharacterUpdateLockCommand(CharacterRepository.GetInstance());
            }
            
            return _instance;
        }

        public IObservable<Character> UpdateLock(UniqueID id, bool isLock)
        {
            return _characterRepository.UpdateLock(id, isLock);
        }
    }
}
