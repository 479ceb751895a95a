/*
 * Serves the character experience table from one instance built eagerly in the static constructor
 * over ExperienceTableDataStore.Instance. One overload returns the row for a single grade, and the
 * other returns every row.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Experience;
using Program.Scripts.Domains.Character.Master;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Character
{
    public class GetExperienceTableComponent
    {
        private IExperienceTableDataStore _dataStore;

        static GetExperienceTableComponent()
        {
            // Runs once before the type is first used, so Instance is always set when read.
            Instance = new GetExperienceTableComponent(ExperienceTableDataStore.Instance);
        }
        
        private GetExperienceTableComponent(IExperienceTableDataStore dataStore)
        {
            _dataStore = dataStore;
        }
        
        public static GetExperienceTableComponent Instance { get; }
        
        public IObservable<CharacterExperienceTable> GetExperienceTable(Grade grade)
        {
            // Returns a single table entry for the given Grade, as the data store resolves it.
            return _dataStore.GetExperienceTable(grade);
        }
        
        public IObservable<List<CharacterExperienceTable>> GetExperienceTable()
        {
            return _dataStore.GetExperienceTable();
        }
    }
}
