/*
 * Totals the battle's dropped items per rarity for the results display, alongside the gold, which
 * is passed through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Interfaces.Battle;

namespace UI.Scripts.PageViewModels.Battle
{
    public class AcquiredItemAmountViewModel : IAcquiredItemAmountViewModel
    {
        public AcquiredItemAmountViewModel(List<DropItem> acquiredItemList ,int gold)
        {
            // Each rarity sums the Count of its drops, so two Red entries of 2 and 3 give
            // AcquiredDropB 5. Rarities other than these four are not counted, and an empty list
            // gives zeros.
            AcquiredDropA = acquiredItemList.Where(x => x.Rarity == DropItemRarity.Rainbow).Sum(x => x.Count);
            AcquiredDropB = acquiredItemList.Where(x => x.Rarity == DropItemRarity.Red).Sum(x => x.Count);
            AcquiredDropC = acquiredItemList.Where(x => x.Rarity == DropItemRarity.Green).Sum(x => x.Count);
            AcquiredDropD = acquiredItemList.Where(x => x.Rarity == DropItemRarity.Blue).Sum(x => x.Count);
            AcquiredGold = gold;
        }

        public int AcquiredDropA { get; }

        public int AcquiredDropB { get; }

        public int AcquiredDropC { get; }

        public int AcquiredDropD { get; }

        public int AcquiredGold { get; }
    }
}
