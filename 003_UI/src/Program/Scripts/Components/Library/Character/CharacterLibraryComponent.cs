/*
 * Lazily creates one shared front for the character library repository and forwards every call to
 * it unchanged. Calls read the whole library or one group's entry, read the characters recorded
 * under a group, or report that a group has been viewed.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Library.Character;
using UniRx;

namespace Program.Scripts.Components.Library.Character
{
    public class CharacterLibraryComponent
    {
        private static CharacterLibraryComponent _instance;
        
        private readonly ICharacterLibraryContentRepository _repository;

        private CharacterLibraryComponent(
            ICharacterLibraryContentRepository repository
        )
        {
            _repository = repository;
        }
        
        /// <summary>
        /// The first call builds the instance from the repository's own shared instance, with no
        /// locking. Later calls return the same object.
        /// </summary>
        public static CharacterLibraryComponent GetInstance()
        {
            if (_instance != null) {　return _instance; }    
            _instance = new CharacterLibraryComponent(CharacterLibraryContentRepository.GetInstance());
            return _instance;
        }
        
        public IObservable<IEnumerable<CharacterLibraryContent>> GetList()
        {
            return _repository.GetList();
        }
        
        public IObservable<IEnumerable<Domains.Character.Character>> GetCharacterHistoryListByGroup(GroupID groupId)
        {
            return _repository.GetCharacterHistoryListByGroup(groupId);
        }
        
        public IObservable<CharacterLibraryContent> Get(GroupID groupID)
        {
            return _repository.Get(groupID);
        }
        
        /// <summary>
        /// Emits Unit only to signal that the notification finished; it carries no data.
        /// </summary>
        public IObservable<Unit> NotifyCharacterViewed(GroupID groupID)
        {
            return _repository.NotifyCharacterViewed(groupID);
        }
    }
}
