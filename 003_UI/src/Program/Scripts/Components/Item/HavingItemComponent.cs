/*
 * Holds one instance, made in the static constructor, that reads item lists from the context given
 * by Context.Instance. Each method forwards to that context: all owned items, point currencies and
 * evolution materials.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Item;
using UniRx;

namespace Program.Scripts.Components.Item
{
    public class HavingItemComponent
    {
        private static readonly HavingItemComponent _instance;
        private IItemContext _context;

        static HavingItemComponent()
        {
            // The context is read once when the type initializes, so a different object returned
            // by Context.Instance later is not seen here.
            _instance = new HavingItemComponent(Context.Instance);
        }

        HavingItemComponent(IItemContext context)
        {
            _context = context;
        }

        public static HavingItemComponent Instance
        {
            get { return _instance; }
        }

        public IObservable<List<Domains.Item.Item>> GetItemList()
        {
            return this._context.GetItemList();
        }
        
        public IObservable<List<Domains.Item.Item>> GetPointCurrencyList()
        {
            return this._context.GetPointCurrencyList();
        }
        
        public IObservable<List<Domains.Item.Item>> GetEvolutionMaterialList()
        {
            return this._context.GetEvolutionMaterialList();
        }
    }
}
