/*
 * Exposes the character sale profit table through one instance built eagerly in the static
 * constructor over SellCharacterTableDataStore.Instance. The only method returns the data store's
 * list observable unchanged.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Sale;
using UniRx;

namespace Program.Scripts.Components.Character
{
    public class GetSaleCharacterTableComponent
    {
        /// <summary>
        /// Typed to the concrete data store, so no other source can be injected.
        /// </summary>
        private SellCharacterTableDataStore _dataStore;

        static GetSaleCharacterTableComponent()
        {
            Instance = new GetSaleCharacterTableComponent(SellCharacterTableDataStore.Instance);
        }
        
        private GetSaleCharacterTableComponent(SellCharacterTableDataStore dataStore)
        {
            _dataStore = dataStore;
        }
        
        public static GetSaleCharacterTableComponent Instance { get; }
        
        public IObservable<List<SellCharacterProfit>> GetProfitTable()
        {
            return _dataStore.GetProfitTable();
        }
    }
}
