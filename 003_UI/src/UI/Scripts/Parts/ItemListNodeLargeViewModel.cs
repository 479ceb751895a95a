/*
 * Adapts an inventory item or an event reward into the fields the large item view reads.
 * ShowMainCurrency builds a synthetic item for the main currency from fixed master data. It keeps
 * that item's count tied to a static cache of the wallet total.
 */
using UI.Scripts.Interfaces.Item;
using Program.Scripts.Domains.Item;
using System;
using UniRx;
using Program.Scripts.Domains.MyData;
using UnityEngine;
using Program.Scripts.Domains.Currency.Wallet;

namespace UI.Scripts.Parts
{
    public class ItemListNodeLargeViewModel : IItemListNodeLargeViewModel
    {
        /// <summary>
        /// Fixed master id, resource id and name used only to build the synthetic main currency
        /// item.
        /// </summary>
        private const int MAIN_CURRENCY_MASTER_ID = 3;
        private const string MAIN_CURRENCY_RESOURCE_ID = "Itm0003";
        private const string MAIN_CURRENCY_NAME = "宝星石";


        public ItemListNodeLargeViewModel(Program.Scripts.Domains.Item.Item itemData, bool isUserExpirationDate)
        {
            ResourceID = itemData.ResourceID;
            Name = itemData.Name;
            ItemCount = itemData.Count;
            Detail = itemData.Description;
            UseExpirationDate = isUserExpirationDate;
            ExpirationDate = itemData.EndDate;
            ItemId = itemData.ID;
        }

        public ItemListNodeLargeViewModel(Program.Scripts.Domains.Event.EventItem eventItem)
        {
            ResourceID = eventItem.ResourceID;
            Name = eventItem.Name;
            ItemCount = (uint)eventItem.Amount;
            Detail = String.Empty;
            UseExpirationDate = false;
            // ExpirationDate gets a value here, but with UseExpirationDate false the views never
            // display it.
            ExpirationDate = System.DateTime.Now;
            ItemId = eventItem.ID.Value;
        }

        public string ResourceID { get; private set; }

        public string Name { get; private set; }

        public bool UseItemCount => true;

        public uint ItemCount { get; private set; }

        public string Detail { get; private set; }

        public bool UseExpirationDate { get; private set; }

        public DateTime ExpirationDate { get; private set; }

        public int ItemId { get; private set; }

        /// <summary>
        /// Static, so every ShowMainCurrency call and every view shares the last wallet total
        /// received.
        /// </summary>
        private static readonly ReactiveProperty<int> _haveMainCurrency = new ReactiveProperty<int>();

        /// <summary>
        /// The subscriptions are tied to the given view, and the returned model's count follows the
        /// cached total as it changes.
        /// </summary>
        public static ItemListNodeLargeViewModel ShowMainCurrency(GameObject view)
        {
            // Subscribed without a handler only to start the refresh; its result is not read here.
            ConsumableCurrencyData.Instance.RefleshMainCurrency().Subscribe();
            ConsumableCurrencyData.Instance.MainCurrency.Subscribe((MainCurrencyWallet haveCount) =>
                {
                    _haveMainCurrency.Value = haveCount.TotalAmount;
                }).AddTo(view);

            // The initial count is the cached total at this moment, which is 0 until a wallet
            // total has arrived; DateTime.MinValue is the end date.
            Program.Scripts.Domains.Item.Item mainCurrency = new Program.Scripts.Domains.Item.Item(new MasterData(MAIN_CURRENCY_MASTER_ID,
                new ResourceID(MAIN_CURRENCY_RESOURCE_ID), MAIN_CURRENCY_NAME, string.Empty, Category.HavingItems, 0),(uint)_haveMainCurrency.Value, DateTime.MinValue);

            var model = new ItemListNodeLargeViewModel(mainCurrency,false);
            // ReactiveProperty emits its current value on subscribe and then each change, so
            // ItemCount follows the cache; nothing here notifies a view that has already read it.
            _haveMainCurrency.Subscribe(count => model.ItemCount = (uint)count).AddTo(view);
            return model;
        }
    }
}
