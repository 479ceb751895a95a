/*
 * Loads My Page background assets from the one mypage/background bundle. LoadPrefab returns a
 * fixed prefab as a GameObject, and LoadImage returns a background Sprite chosen by resource ID.
 * Each method passes AssetBundleManager's observable straight back to the caller.
 */
using AssetBundles;
using UniRx;
using UnityEngine;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common.AssetBundle
{
    public class MyPageBackgroundLoader
    {
        /// <summary>
        /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
        /// DLC対応するものは、今後在庫を増やしたいとのことなので、有識者の指示があるまで命名規則をいじらない運用とします。
        /// 名前	形式
        /// AssetBundle名	mypage/background
        /// Prefabアセット名	MypageBackground_Up      ※1
        /// 
        /// ※1 プレハブにはマイページで使うマテリアルが存在するために必要。
        ///　　　　このPrefabはResourceIDと関係がないので、定数記載で問題ないとのこと
        /// </summary>
        const string ASSET_BUNDLE_NAME = "mypage/background";
        /// <summary>
        /// The prefab's asset name is fixed and does not depend on any resource ID.
        /// </summary>
        const string PREFAB_RESOURCE_NAME = "MypageBackground_Up";

        public static IObservable<GameObject> LoadPrefab()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(
                ASSET_BUNDLE_NAME,
                PREFAB_RESOURCE_NAME);
        }

        /// <summary>
        /// 名前	形式
        /// AssetBundle名	mypage/background
        /// ロードファイル名	MypageBackground_R0001
        /// </summary>
        const string RESOURCE_NAME_FORMAT = "MypageBackground_{0}";

        public static IObservable<Sprite> LoadImage(string resourceID)
        {
            // A null or empty ID, as judged by the IsNullOrEmpty extension, returns an empty
            // observable and loads nothing.
            if (resourceID.IsNullOrEmpty())
            {
                return Observable.Empty<Sprite>();
            }
            // Format with no arguments returns the bundle name unchanged, so the sprite comes from
            // the same bundle as the prefab. "R0001" gives "MypageBackground_R0001".
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME),
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
