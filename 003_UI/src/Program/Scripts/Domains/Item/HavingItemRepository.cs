/*
 * Fetches the player's items per category. Each public getter picks a static Category, GetList
 * requests that category's path from the API client, and every returned protobuf message becomes
 * an Item through ItemFactory. Each call builds a fresh list, and nothing is cached here.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Item;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Domains.Item
{
    public class HavingItemRepository : IHavingItemRepository
    {
        private IApiClient _client;
        
        public HavingItemRepository(IApiClient apiClient)
        {
            _client = apiClient;
        }

        // ドメイン横断 QuestアイテムResultRepository参照

        public  IObservable<List<Item>> GetItemList () {
            return GetList(Category.HavingItems);
        }

        public  IObservable<List<Item>> GetPointCurrencyList () {
            return GetList (Category.PointCurrency);
        }

        public IObservable<List<Item>> GetFreePaymentPointCurrencyList()
        {
            return GetList(Category.FreePaymentPointCurrency);
        }

        public IObservable<List<Item>> GetEvolutionMaterialList () {
            return GetList(Category.EvolutionMaterial);
        }

        /// <summary>
        /// For example, Category.EvolutionMaterial requests "/items?category=evolution_material".
        /// </summary>
        private IObservable<List<Item>> GetList (Category category) {
            return _client
                .Get(category.GetQueryString())
                .Select(MakeByProtobufs);
        }
     
        /// <summary>
        /// An empty response gives an empty list, not null. Every message must be a
        /// ListableHavingItem, or the cast throws when the list is built.
        /// </summary>
        private List<Item> MakeByProtobufs (IList<IExtensible> protobufs) {
            if(protobufs.Count < 1) {
                return new List<Item>();
            }
            return protobufs.Cast<ListableHavingItem>().Select(ItemFactory.Make).ToList();
        }
    }
}
