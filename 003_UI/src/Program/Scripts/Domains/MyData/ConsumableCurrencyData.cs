/*
 * Keeps a process-wide cache of four currency amounts as reactive properties that UI code can
 * observe. Each Reflesh method asks a component singleton for the latest amount and writes it into
 * the matching property inside Do. The write happens only when the returned observable is
 * subscribed and emits. RefleshCurrencies runs all four refreshes together.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Currency;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Shop.Currency;
using UniRx;

namespace Program.Scripts.Domains.MyData
{
    public sealed class ConsumableCurrencyData
    {
        private readonly ReactiveProperty<Gold> _gold;
        private readonly ReactiveProperty<SubCurrency> _subCurrency;
        private readonly ReactiveProperty<MainCurrencyWallet> _mainCurrency;
        private readonly ReactiveProperty<ArenaPoint> _arenaPoint;
        /// <summary>
        /// Master ID of the arena point entry in the point currency item list.
        /// </summary>
        private const int ARENA_POINT_MASTER_ID = 110;

        private ConsumableCurrencyData()
        {
            _gold = new ReactiveProperty<Gold>(new Gold(0));
            _subCurrency = new ReactiveProperty<SubCurrency>(new SubCurrency(0));
            // Main currency starts as null until RefleshMainCurrency has emitted, unlike the other
            // three, which start at zero.
            _mainCurrency = new ReactiveProperty<MainCurrencyWallet>();
            _arenaPoint = new ReactiveProperty<ArenaPoint>(new ArenaPoint(0));
        }

        private static readonly ConsumableCurrencyData _singleInstance = new ConsumableCurrencyData();

        public static ConsumableCurrencyData Instance => _singleInstance;

        public IReadOnlyReactiveProperty<Gold> Gold => _gold;

        public IObservable<Unit> RefleshGold()
        {
            // The raw amount is wrapped in a Gold value before it is stored, so subscribers of
            // Gold are notified only through this refresh.
            return HavingGoldComponent.Instance
                .GetGold()
                .Select(x => new Gold(x))
                .Do(gold =>
                {
                    _gold.Value = gold;
                })
                .AsUnitObservable();
        }


        public IReadOnlyReactiveProperty<SubCurrency> SubCurrency => _subCurrency;

        public IObservable<Unit> RefleshSubCurerncy()
        {
            return HavingSubCurrencyComponent.Instance
                .GetSubCurrency()
                .Select(x => new SubCurrency(x))
                .Do(subCurrency =>
                {
                    _subCurrency.Value = subCurrency;
                })
                .AsUnitObservable();
        }

        public IReadOnlyReactiveProperty<MainCurrencyWallet> MainCurrency => _mainCurrency;

        public IObservable<Unit> RefleshMainCurrency()
        {
            return MainCurrencyWalletComponent.Instance
                .Get()
                .Do(mainCurrency =>
                {
                    _mainCurrency.Value = mainCurrency;
                })
                .AsUnitObservable();
        }

        public IReadOnlyReactiveProperty<ArenaPoint> ArenaPoint => _arenaPoint;

        public IObservable<Unit> RefleshArenaPoint()
        {
            // Arena points are not fetched on their own; they are picked out of the full point
            // currency list.
            return HavingItemComponent.Instance
                .GetPointCurrencyList()
                .Do((List<Item.Item> itemDataList) =>
                {
                    // A list without the arena point item stores zero, and the item's Count is
                    // narrowed to int.
                    var arenaPointItem = itemDataList.FirstOrDefault(item => item.ID == ARENA_POINT_MASTER_ID);
                    _arenaPoint.Value = arenaPointItem == null ? new ArenaPoint(0) : new ArenaPoint((int) arenaPointItem.Count);
                })
                .AsUnitObservable();
        }

        public IObservable<Unit> RefleshCurrencies()
        {
            // All four requests are built here and combined, so they run together once the result
            // is subscribed.
            var callMainCurrency = RefleshMainCurrency();
            var callSubCurerncy = RefleshSubCurerncy();
            var callGold = RefleshGold();
            var callArenaPoint = RefleshArenaPoint();
            // WhenAll emits once after all four sources complete, and an error in any one of them
            // ends the combined stream with that error.
            return Observable.WhenAll(callMainCurrency, callSubCurerncy, callGold, callArenaPoint);
        }
    }
}
