/*
 * Fetches the shop top banners through an IShopBannerRepository held by a lazily created
 * singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UniRx;
using Program.Scripts.Domains.Shop;

namespace Program.Scripts.Components.Shop
{
    public class ShopBannerComponent
    {
        private static ShopBannerComponent _instance;
        private readonly IShopBannerRepository _repository;

        private ShopBannerComponent(IShopBannerRepository repository)
        {
            _repository = repository;
        }

        public static ShopBannerComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            // Uses ShopBannerRepository.GetInstance() on the first call and the same component on
            // every later call.
            _instance = new ShopBannerComponent(ShopBannerRepository.GetInstance());
            return _instance;
        }

        /// <summary>
        /// ショップトップ画面に表示するバナー一覧を返却する
        /// </summary>
        public IObservable<List<Banner>> GetList()
        {
            return _repository.GetList();
        }
    }
}
