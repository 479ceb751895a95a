/*
 * Loads a my page banner sprite from its own bundle, lowercasing the id only in the bundle name,
 * so "Ab01" reads "MypageBanner_Ab01" from "mypage/banner/ab01"; null or empty ids complete at
 * once with no value.
 */
using System;
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class BannerLoader
    {
        private const string ASSET_BUNDLE_NAME = "mypage/banner/{0}";
        private const string RESOURCE_NAME_FORMAT = "MypageBanner_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME, resourceID.ToLower()),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
