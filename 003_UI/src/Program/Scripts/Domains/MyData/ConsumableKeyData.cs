/*
 * Keeps a process-wide cache of the two dungeon key kinds as reactive properties.
 * RefleshDungeonKeys reads the whole item list and picks out each key by its master item ID. When
 * a key is missing, an empty key object is stored instead, so both properties are non-null after
 * the first refresh. Before that refresh they hold null.
 */
using System.Linq;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item.QuestOpenItem;
using UniRx;
using Program.Scripts.Domains.Item.QuestOpenItem.Master;

namespace Program.Scripts.Domains.MyData
{
    public class ConsumableKeyData
    {

        private readonly ReactiveProperty<DungeonKey> _dungeonKey;
        private readonly ReactiveProperty<EDungeonKey> _eDungeonKey;

        private static readonly ConsumableKeyData _singleInstance = new ConsumableKeyData();

        private ConsumableKeyData ()
        {
            _dungeonKey = new ReactiveProperty<DungeonKey>();
            _eDungeonKey = new ReactiveProperty<EDungeonKey>();
        }

        public static ConsumableKeyData Instance => _singleInstance;

        public IReadOnlyReactiveProperty<DungeonKey> DungeonKey => _dungeonKey;

        public IReadOnlyReactiveProperty<EDungeonKey> EDungeonKey => _eDungeonKey;

        public IObservable<Unit> RefleshDungeonKeys()
        {
            return HavingItemComponent.Instance
                .GetItemList()
                .Do(itemList =>
                {
                    // The found item is cast straight to DungeonKey, so the item with that master
                    // ID must be of that type.
                    var key = itemList.FirstOrDefault(x => x.ID == DungeonKeyMaster.ITEM_MASTER_ID);
                    if (key != null) { _dungeonKey.Value = (DungeonKey) key; }
                    else { _dungeonKey.Value = (DungeonKey) new EmptyDungeonKey(); }

                    // The second key is looked up in the same list, so a single item fetch updates
                    // both properties.
                    var eKey = itemList.FirstOrDefault(x => x.ID == EDungeonKeyMaster.ITEM_MASTER_ID);
                    if (eKey != null) { _eDungeonKey.Value = (EDungeonKey) eKey ; }
                    else { _eDungeonKey.Value = (EDungeonKey) new EmptyEDungeonKey ();} 
                })
                .AsUnitObservable();
        }

    }
}
