/*
 * Provides the evolution gold cost table through one instance built eagerly in the static
 * constructor. The single method forwards to EvolutionConsumptionGoldDataStore and returns its
 * list observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Evolution;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Character
{
    public class CharacterEvolutionConsumptionGoldComponent
    {
        private const int EVOLUTION_LIMIT_GRADE = 7;
        
        private readonly IEvolutionConsumptionGoldDataStore _dataStore;

        static CharacterEvolutionConsumptionGoldComponent()
        {
            // Runs before the first use of the type, so Instance is already set.
            Instance = new CharacterEvolutionConsumptionGoldComponent(EvolutionConsumptionGoldDataStore.Instance);
        }
        
        private CharacterEvolutionConsumptionGoldComponent(IEvolutionConsumptionGoldDataStore dataStore)
        {
            _dataStore = dataStore;
        }
        
        public static CharacterEvolutionConsumptionGoldComponent Instance { get; }
        
        public IObservable<List<EvolutionConsumptionGold>> GetEvolutionConsumptionGoldTable()
        {
            // The whole table comes back as one list; any filtering by grade is left to callers.
            return _dataStore.GetEvolutionConsumptionGold();
        }
    }
}
