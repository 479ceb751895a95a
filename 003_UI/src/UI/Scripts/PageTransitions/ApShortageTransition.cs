/*
 * Builds the AP shortage sub page, which shows how much AP is missing and offers two groups of AP
 * recovery items. The caller first calls Bind to store the missing AP. LoadAsync then fetches the
 * held item list, sorts it into the two item groups and refreshes the AP model. BindLoadedModels
 * passes the stored AP value and the two display items to the view. If the player holds none of a
 * group, built-in master data with a count of zero stands in, so the view always gets two non-null
 * items.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.SubPage;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class ApShortageTransition : CommonSubPageTransition
    {
        /// <summary>
        /// Display item for the small recovery group. Its count is the total held across every ID
        /// in ITEM_FIRST_NEED_IDS.
        /// </summary>
        private Program.Scripts.Domains.Item.Item _itemFirstNeed;
        private Program.Scripts.Domains.Item.Item _itemSecondNeed;  //Apを最大値まで回復
        private PveNormalTransition _transition;
        
        /// <summary>
        /// IDs counted together as the first group; 51 also matches the built-in Small master data
        /// used when none are held.
        /// </summary>
        private readonly int[] ITEM_FIRST_NEED_IDS = {  
            51,            
            53,                        
        };
        
        /// <summary>
        /// IDs counted together as the second group; 50 matches the built-in Large master data.
        /// </summary>
        private readonly int[] ITEM_SECOND_NEED_IDS = {
            50,            
            52,            
        };
        
        public ApShortageTransition()
        {}
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // The success callback fills both display items; BindLoadedModels reads them, so it
            // must run only after this coroutine finishes.
            yield return HavingItemComponent.Instance.GetItemList().StartAsCoroutine(
                (List<Program.Scripts.Domains.Item.Item> itemList) =>
            {
                var item = CreateApShortageViewItem(itemList);
                _itemFirstNeed = item.Item1;
                _itemSecondNeed = item.Item2;
            }, (ex) =>
            {
                Debug.LogError("Failed to Get:" + ex.Message);
                throw ex;
            });
            
            
            //recoveryTimeを再取得
            yield return ConsumablePointData.Instance.
                RefleshAPModel().
                StartAsCoroutine();
            
            
            // Cleared only after both the item fetch and the AP refresh have been yielded.
            _loading.Value = false;
        }
        
        public override void BindLoadedModels()
        {
            var apShortageView = _pageInstance.GetComponent<ApShortageView>();
            // _needAP is whatever Bind last stored, or 0 if Bind was never called.
            var apShortageViewModel = new ApShortageViewModel(_needAP, _itemFirstNeed, _itemSecondNeed);
            apShortageView.Bind(apShortageViewModel);
        }
        
        private int _needAP;
        public void Bind(int needAp)
        {
            _needAP = needAp;
            
        }
        
        private UniRx.Tuple<Program.Scripts.Domains.Item.Item, Program.Scripts.Domains.Item.Item> 
            CreateApShortageViewItem(List<Program.Scripts.Domains.Item.Item> itemList)
        {
            // Example: holding ID 51 ×2 and ID 53 ×3 puts both entries here, so itemCount becomes
            // 5.
            var firstHavingItems = itemList.Where(d=>ITEM_FIRST_NEED_IDS.Any(x=> x == d.ID)).ToList();
            var secondHavingItems = itemList.Where(d=>ITEM_SECOND_NEED_IDS.Any(x=> x == d.ID)).ToList();
            
            var itemCount = (uint)firstHavingItems.Sum(x => x.Count);
            var secondItemCount = (uint)secondHavingItems.Sum(x => x.Count);
            
            // Uses the first match in list order as the template for name and icon, while the
            // count is the group total. An empty group gives null, which selects the built-in
            // master data.
            var firstItem  = firstHavingItems.FirstOrDefault();
            firstItem = CreateViewItem(firstItem, RecoveryType.Small, itemCount);
            
            var secondItem = secondHavingItems.FirstOrDefault();
            secondItem = CreateViewItem(secondItem,RecoveryType.Large, secondItemCount);
            
            return new UniRx.Tuple<Program.Scripts.Domains.Item.Item, Program.Scripts.Domains.Item.Item>(firstItem, secondItem);
        }
        
        private Program.Scripts.Domains.Item.Item CreateViewItem(Program.Scripts.Domains.Item.Item item, RecoveryType type, uint count)
        {
            // A fresh Item is always returned, built from the chosen master data, the summed count
            // and a default DateTime rather than the held item's own values.
            return new Program.Scripts.Domains.Item.Item(CreateMasterData(item, type), count, new DateTime());
        }
        
        private MasterData CreateMasterData(Program.Scripts.Domains.Item.Item item, RecoveryType type)
        {
            // Copies the held item's ID, resource, name, description and category, and passes 0 as
            // the last field.
            if (item != null)
            {
                return new MasterData(
                    item.ID,
                    new ResourceID(item.ResourceID),
                    item.Name,
                    item.Description,
                    item.Category,
                    0);
            }

            // Any type other than Small falls through to the ID 50 master data.
            if (type == RecoveryType.Small)
            {
                return new MasterData(
                    51,
                    new ResourceID("Itm0005"),
                    "ハーフエネポット",
                    "飲むと活力が湧くドリンク。APが最大値の50%回復する。（APは最大値を超えて回復します)",
                    Category.HavingItems,
                    0);
            }

            return new MasterData(
                50,
                new ResourceID("Itm0004"),
                "エネポット",
                "飲むと活力が湧くドリンク。APが最大値の100%回復する。（APは最大値を超えて回復します)",
                Category.HavingItems,
                0);
        }
    }
}
