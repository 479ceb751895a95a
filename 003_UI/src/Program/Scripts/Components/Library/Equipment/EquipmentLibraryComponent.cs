/*
 * Lazily creates one shared front for the equipment library repository. Reads of the whole
 * library, and of one equipment group's entry, are forwarded unchanged.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.Group;
using Program.Scripts.Domains.Library.Equipment;
using UniRx;

namespace Program.Scripts.Components.Library.Equipment
{
    public class EquipmentLibraryComponent
    {
        private static EquipmentLibraryComponent _instance;
        
        private readonly IEquipmentLibraryContentRepository _repository;

        private EquipmentLibraryComponent(
            IEquipmentLibraryContentRepository repository
        )
        {
            _repository = repository;
        }
        
        /// <summary>
        /// Built on the first call from the repository's shared instance, then returned again on
        /// every later call.
        /// </summary>
        public static EquipmentLibraryComponent GetInstance()
        {
            if (_instance != null) {　return _instance; }    
            _instance = new EquipmentLibraryComponent(EquipmentLibraryContentRepository.GetInstance());
            return _instance;
        }
        
        public IObservable<IEnumerable<EquipmentLibraryContent>> GetList()
        {
            return _repository.GetList();
        }
        
        /// <summary>
        /// GroupID here is the one from the equipment group namespace, not the character domain's.
        /// </summary>
        public IObservable<EquipmentLibraryContent> Get(GroupID groupID)
        {
            return _repository.Get(groupID);
        }
    }
}
