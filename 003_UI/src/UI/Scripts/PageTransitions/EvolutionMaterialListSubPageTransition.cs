/*
 * Fetches the owned ether list from the shop component, then wraps it in a new view model for the
 * evolution material list view. The shared loading flag stays raised while the fetch runs. A
 * failed fetch is logged and rethrown from the error callback.
 */
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Components.Shop;
using Program.Scripts.Domains.Shop;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.SubPage;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    public class EvolutionMaterialListSubPageTransition : CommonSubPageTransition
    {
        private List<ShopEtherData> _havingShopEtherDatas;
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            yield return EtherComponent.Instance().GetList().
                StartAsCoroutine(
                    shopEtherDatas =>
                    {
                        _havingShopEtherDatas = shopEtherDatas;
                    }, ex =>
                    {
                        Debug.LogError("Failed to Get" + ex.Message);
                        throw ex;
                    });
            // Reached after the fetch coroutine finishes; the success callback has stored the list
            // by then.
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            // Reads the list stored by LoadAsync, so LoadAsync must have completed before binding.
            var viewModel = new EvolutionMaterialViewModel(_havingShopEtherDatas);
            var view = _pageInstance.gameObject.GetComponent<EvolutionMaterialListView>();
            view.Bind(viewModel);
        }
    }
}
