/*
 * Shows the player's items. LoadAsync fetches the held item list, drops evolution materials and
 * keeps the rest in _havingItems. BindLoadedModels wraps that list in an ItemListBGWhiteViewModel
 * for the SubPageItemListView.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.PageViewModels.Item;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item;
using UI.Scripts.UIEnum;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageTransitions
{
    public class ItemListTransition : CommonSubPageTransition
    {
        private List<Program.Scripts.Domains.Item.Item> _havingItems;

        public ItemListTransition() { }
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return HavingItemComponent.Instance
                .GetItemList()
                .StartAsCoroutine(
                    itemlist =>
                {
                    // ToList makes the view model get a fixed list rather than a lazy query over
                    // the fetched items.
                    _havingItems = itemlist
                        .Where(item => item.ItemType != UIEnum.ItemType.EvolutionMaterial)
                        .ToList();
                },
                    ex =>
                {
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                });

            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var page = _pageInstance.gameObject.GetComponent<SubPageItemListView>();
            page.Bind(new ItemListBGWhiteViewModel(_havingItems));
        }
    }
}
