/*
 * Presents a held dungeon key as a large item list node for the key-required popup. The
 * constructor picks the normal or extra key from the consumable key data once, and every property
 * then reads from that item.
 */
using System;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Item.QuestOpenItem;
using QuestOpenItem = Program.Scripts.Domains.Item.QuestOpenItem;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Item;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Quest
{
    using Item = Program.Scripts.Domains.Item.Item;
    public class DungeonKeyNodeLargeViewModel : IItemListNodeLargeViewModel
    {
        private readonly Item _dungeonKeyItem;

        public DungeonKeyNodeLargeViewModel(QuestOpenItem.KeyType keyType)
        {
            switch (keyType)
            {
                case QuestOpenItem.KeyType.Normal:
                    _dungeonKeyItem = ConsumableKeyData.Instance.DungeonKey.Value.ToItem();
                    break;
                case QuestOpenItem.KeyType.Extra:
                    _dungeonKeyItem = ConsumableKeyData.Instance.EDungeonKey.Value.ToItem();
                    break;
                // Any other key type is only logged, and no item is assigned.
                default:
                    Debug.LogError("対象タイプのキーは存在しません：" + keyType.ToString());
                    break;
            }
        }

        public string ResourceID => _dungeonKeyItem.ResourceID;
        public string Name => _dungeonKeyItem.Name;
        public bool UseItemCount => true;
        public uint ItemCount => _dungeonKeyItem.Count;
        public string Detail => _dungeonKeyItem.Description;
        /// <summary>
        /// DateTime.MinValue marks an item without an end date, so only a real date turns the
        /// expiration display on.
        /// </summary>
        public bool UseExpirationDate => _dungeonKeyItem.EndDate != DateTime.MinValue;
        public DateTime ExpirationDate => _dungeonKeyItem.EndDate;
        public int ItemId => _dungeonKeyItem.ID;
    }
}
