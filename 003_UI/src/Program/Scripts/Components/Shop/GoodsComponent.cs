/*
 * Caches goods groups per showcase ID and serves them to watchers. A group is fetched again when
 * it has no cached entry or when it has been flagged dirty. GetList, BuyGoods and CheckGoods go
 * straight to the repository and do not touch the cache or the subjects. WatchGoodsList relies on
 * Refresh, in the other part of this partial class, to fill both dictionaries for an ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UniRx;
using System.Linq;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Components.Shop
{
    public partial class GoodsComponent
    {
        // 商品の Cache (key=showCaseID, value=Goods)
        private IDictionary<int, GoodsGroup> _goods;
        // 商品の Subject (key=showCaseID, value=Subject)
        private IDictionary<int, ISubject<GoodsGroup>> _goodsSubjects;
        private static GoodsComponent _instance;
        private readonly IGoodsRepository _repository;

        private GoodsComponent(IGoodsRepository repository)
        {
            _repository = repository;
            this._goods = new Dictionary<int, GoodsGroup>();
            this._goodsSubjects = new Dictionary<int, ISubject<GoodsGroup>>();
        }
        
        public static GoodsComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new GoodsComponent(GoodsRepository.GetInstance());
            return _instance;
        }

        // アイテム一覧の取得
        public IObservable<GoodsGroup> GetList(int showCaseID)
        {
            // Always hits the repository and leaves the cache used by WatchGoodsList alone.
            return this._repository.GetList(showCaseID);
        }

        // アイテムの購入
        public IObservable<ShopBuyResult> BuyGoods(int showCaseID, int salesItemID)
        {
            return _repository.BuyGoods(showCaseID, salesItemID);
        }

        /// <summary>
        /// 事前チェック
        /// </summary>
        public IObservable<CheckSalesItemResult> CheckGoods(int showcaseID, int salesItemID)
        {
            return _repository.CheckGoods(showcaseID, salesItemID);
        }

        // アイテムの取得: キャッシュ及びSubject から取得する
        public IObservable<GoodsGroup> WatchGoodsList(int showCaseID)
        {
            // The missing-key test runs when this method is called, while the Dirty check runs at
            // subscription. Example: for showcase 3 with no cache entry, dirty is true, so
            // Refresh(3) runs. The final step then indexes _goods[3] and _goodsSubjects[3], which
            // must exist by that point or a KeyNotFoundException is thrown. Subscribers get the
            // cached group first, then each value the subject publishes.
            return Observable.Return(!this._goods.ContainsKey(showCaseID))
                .Select(dirty => dirty || this._goods[showCaseID].Dirty)
                .SelectMany(
                    // キャッシュが存在しない OR Dirty ならば、GoodsGroup を取得
                    (dirty) => dirty ? this.Refresh(showCaseID) : Observable.ReturnUnit())
                //　一度取得した後は、購入イベントが発生した際のみ Publish により変更内容が流れてくる Subjec を返却
                .SelectMany(_ => this._goodsSubjects[showCaseID].StartWith(this._goods[showCaseID]));
        }

        // 現在の catch されているアイテムを dirty としてマーク（次回の WatchGoodsList で refresh する）
        public void FlagGoodsListAsDirty(int showCaseID)
        {
            // An ID that was never cached is ignored, because the next watch will fetch it anyway.
            if (!this._goods.ContainsKey(showCaseID))
            {
                return;
            }
            this._goods[showCaseID].Dirty = true;
        }
    }
}
