/*
 * Loads a character Sprite for the message window from the message_window/character bundle. The
 * asset name is "MessageWindowCharaImage_Mess" plus the resource ID.
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// </summary>
    public class MessageWindowCharacterImageLoader
    {
        const string ASSET_BUNDLE_NAME = "message_window/character";
        const string RESOURCE_NAME_FORMAT = "MessageWindowCharaImage_Mess{0}";

        public static IObservable<Sprite> LoadCharaImage(string resourceID)
        {
            // Only the empty string is turned away here. A null ID reaches Format, where it
            // becomes an empty suffix.
            if (resourceID == string.Empty)
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAssetWithError<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
