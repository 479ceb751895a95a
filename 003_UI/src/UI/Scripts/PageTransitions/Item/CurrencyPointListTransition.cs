/*
 * Fetches the user's point-currency items from the owned-item component, then shows them through a
 * white-background item list view model on the sub-page's item list view. The loading flag
 * brackets the fetch. A failure is logged and rethrown from the error callback.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Item;
using Program.Scripts.Domains.Item;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Item
{
    public class CurrencyPointListTransition : CommonSubPageTransition
    {
        private List<Program.Scripts.Domains.Item.Item> _havingItems;
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            yield return HavingItemComponent.Instance.GetPointCurrencyList().
                StartAsCoroutine(
                    itemList =>
                    {
                        _havingItems = itemList;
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
            var view = _pageInstance.gameObject.GetComponent<SubPageItemListView>();
            // Uses the list stored by LoadAsync, so binding must follow a completed load.
            view.Bind(new ItemListBGWhiteViewModel(_havingItems));
        }
    }
}
