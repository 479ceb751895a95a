/*
 * Prepares the gacha main page. LoadAsync refreshes the player's currencies and held items and
 * fetches the gacha category list together, waiting on all three behind a loading layer.
 * BindLoadedModels builds the main view model from the gacha list, a point header and the category
 * ID chosen through Initialize. It then resets that ID so the next open starts from the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Gacha;
using Program.Scripts.Domains.Currency.Wallet;
using Program.Scripts.Domains.GachaCategory;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common;
using UI.Scripts.Page;
using UI.Scripts.Parts;
using UI.Scripts.PageViewModels.Gacha;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Gacha
{
    using Unit = UniRx.Unit;
    using Item = Program.Scripts.Domains.Item.Item;
    public class GachaMainTransition : PageTransition
    {
        private List<Item> _mainCurrencyList;

        private List<GachaCategory> _listGachas;

        private MainCurrencyWallet _mainCurrencyWallet;
        
        /// <summary>
        /// ID 0 is used when no category was chosen through Initialize, and BindLoadedModels
        /// restores it after each bind.
        /// </summary>
        private Program.Scripts.Domains.GachaCategory.ID _gachaCategoryId = new Program.Scripts.Domains.GachaCategory.ID(0);
        
        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;
            
            // リストは参照する順番考慮して宣言。。
            var requestList = new List<IObservable<Unit>>();
            requestList.Add(ConsumableCurrencyData.Instance.RefleshCurrencies());
            requestList.Add(HavingData.Instance.RefreshHavingData());
            // The gacha list is copied into _listGachas as it arrives. A failure is logged and
            // rethrown, so the combined wait ends with an error.
            requestList.Add(GachaComponent.Instance.GetGachaList()
                .Do(list=>
                    {
                        _listGachas = list.ToList();
                    },
                    ex =>
                    {
                        Debug.LogError("Failed to Get:"+ex.Message);
                        throw ex;
                    }).AsUnitObservable());
            
            // WhenAll completes only after all three requests complete, so the loading flag is
            // cleared only once the currencies, held items and gacha list have all been fetched.
            yield return AsyncWork.WaitingWorksWithLoadingLayer(requestList.WhenAll().ToYieldInstruction());
            _loading.Value = false;
        }

        public override void BindLoadedModels()
        {
            var gachaMainView = PageInstance.GetComponent<GachaMainView>();
            var havePointHeaderAViewModel = new HavePointHeaderAViewModel(gachaMainView.gameObject);
            
            var vm = new GachaMainViewModel(
                _listGachas,
                havePointHeaderAViewModel, 
                gachaMainView.gameObject, _gachaCategoryId);
            
            gachaMainView.Bind(vm);
            _gachaCategoryId = new Program.Scripts.Domains.GachaCategory.ID(0);
        }
        
        public void Initialize(Program.Scripts.Domains.GachaCategory.ID gachaCategoryId)
        {
            _gachaCategoryId = gachaCategoryId;
        }
    }
}
