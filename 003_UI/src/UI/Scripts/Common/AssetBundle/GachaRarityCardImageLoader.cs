/*
 * Loads a rarity-card Sprite from the gacha/rarity_card bundle, naming the asset
 * "GachaRarityCard_" plus the resource ID.
 */
using AssetBundles;
using System;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	gacha/rarity_card
    /// ロードファイル名	GachaRarityCard_{レアリティカードID(GachaRarityCardId)}
    /// </summary>
    public class GachaRarityCardImageLoader
    {
        const string ASSET_BUNDLE_NAME = "gacha/rarity_card";
        const string RESOURCE_NAME_FORMAT = "GachaRarityCard_{0}";

        public static IObservable<Sprite> Load(string resourceID)
        {
            // A null or empty ID returns an empty observable, so callers get completion with no
            // sprite and nothing is loaded.
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
