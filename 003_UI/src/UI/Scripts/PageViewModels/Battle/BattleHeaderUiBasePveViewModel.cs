/*
 * Tracks the items and gold picked up during a PvE battle for the header display. Two reactive
 * collections receive the drops, and each addition is also copied into the battle controller's
 * QuestBattleData. Five streams recompute the per-rarity item totals and the gold sum whenever a
 * collection's size changes.
 */
using System.Linq;
using UniRx;
using UI.Scripts.Interfaces.Battle;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Domain.Item;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// ヘッダ前面のViewModel
    /// </summary>
    public class BattleHeaderUiBasePveViewModel : IBattleHeaderUiBasePveViewModel
    {
        public IObservable<int> AcquiredDropA { get; }
        public IObservable<int> AcquiredDropB { get; }
        public IObservable<int> AcquiredDropC { get; }
        public IObservable<int> AcquiredDropD { get; }
        public IObservable<int> AcquiredGold { get; }

        public ReactiveCollection<DropItem> AcquredDropItems { get; private set; }
        public ReactiveCollection<int> AcquredDropGolds { get; private set; }

        public BattleHeaderUiBasePveViewModel()
        {
            AcquredDropItems = new ReactiveCollection<DropItem>();
            AcquredDropGolds = new ReactiveCollection<int>();

            // Each stream ignores the new count it receives and re-scans the whole list for one
            // rarity. With Red, Red and Blue held, B yields 2 and D yields 1. Nothing is emitted
            // until the first add or remove.
            AcquiredDropA = AcquredDropItems.ObserveCountChanged().Select(x => AcquredDropItems.Count(y => y.Rarity == DropItemRarity.Rainbow));
            AcquiredDropB = AcquredDropItems.ObserveCountChanged().Select(x => AcquredDropItems.Count(y => y.Rarity == DropItemRarity.Red));
            AcquiredDropC = AcquredDropItems.ObserveCountChanged().Select(x => AcquredDropItems.Count(y => y.Rarity == DropItemRarity.Green));
            AcquiredDropD = AcquredDropItems.ObserveCountChanged().Select(x => AcquredDropItems.Count(y => y.Rarity == DropItemRarity.Blue));
            // After gold entries of 100 and 50 are added, this emits 150.
            AcquiredGold = AcquredDropGolds.ObserveCountChanged().Select(_ => AcquredDropGolds.Sum());

            // Only additions are forwarded to QuestBattleData; removing an entry here leaves the
            // controller's copy unchanged.
            AcquredDropItems.ObserveAdd().Subscribe(x =>
            {
                BattleController.Instance.QuestBattleData.AcquredDropItems.Add(x.Value);
            });
            AcquredDropGolds.ObserveAdd().Subscribe(x =>
            {
                BattleController.Instance.QuestBattleData.AcquredDropGolds.Add(x.Value);
            });
        }
    }
}
