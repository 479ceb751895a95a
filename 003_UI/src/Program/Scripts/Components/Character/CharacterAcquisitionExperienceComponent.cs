/*
 * Serves acquisition-experience lookups from a single instance built eagerly in the static
 * constructor over AcquisitionExperienceTableDataStore.Instance. One overload asks the data store
 * for the value matching a grade, material type and same-element flag. The other overload returns
 * the whole table list. Both return the data store's observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Status;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Character
{
    public class CharacterAcquisitionExperienceComponent
    {
        private IAcquisitionExperienceTableDataStore _dataStore;

        static CharacterAcquisitionExperienceComponent()
        {
            // Runs once before the first use of the type, so Instance is never null when read.
            Instance = new CharacterAcquisitionExperienceComponent(AcquisitionExperienceTableDataStore.Instance);
        }
        
        private CharacterAcquisitionExperienceComponent(IAcquisitionExperienceTableDataStore datastore)
        {
            _dataStore = datastore;
        }
        
        public static CharacterAcquisitionExperienceComponent Instance { get; }
        
        public IObservable<long> GetAcquisitionExperienceTable(int grade, MaterialType materialType, bool isSameElement)
        {
            // Forwards the three keys as given; whatever the data store emits for that combination
            // is returned.
            return _dataStore.GetAcquisitionExperienceTable(grade, materialType, isSameElement);
        }
        
        public IObservable<List<AcquisitionExperienceTable>> GetAcquisitionExperienceTable()
        {
            return _dataStore.GetAcquisitionExperienceTable();
        }
    }
}
