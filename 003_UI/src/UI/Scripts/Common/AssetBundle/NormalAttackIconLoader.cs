/*
 * Returns a normal attack icon sprite from the shared character/auto_skill_icon bundle, named
 * NormalAttackImage_ plus the ID. A null or empty ID gives an empty observable.
 */
using AssetBundles;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// 通常攻撃エフェクトのアイコン読み込みを行う
    /// </summary>
    public class NormalAttackIconLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "character/auto_skill_icon";
        private const string RESOURCE_NAME_FORMAT = "NormalAttackImage_{0}";

        /// <summary>
        ///  通常攻撃エフェクトのアイコン読み込みを行う
        /// </summary>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<Sprite> Load(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }

            // All icons share one bundle, so only the asset name changes, and the ID keeps its
            // case.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME_FORMAT, 
                string.Format(RESOURCE_NAME_FORMAT, resourceID)
            );
        }
    }
}
