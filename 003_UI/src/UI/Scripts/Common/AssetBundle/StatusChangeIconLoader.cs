/*
 * Loads status icons from the shared battle/status_change bundle. LoadStatusChangeIcon pads an int
 * to four digits after Bf. LoadBattleStatusIcon chooses the name from its suffix. A suffix longer
 * than four characters is used as is. A shorter numeric suffix is parsed and re-padded into the Bf
 * form. Any other suffix is used as is again. Empty input and a parsed zero give an empty
 * observable.
 */
using AssetBundles;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using WebSocketSharp;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ステータス変化アイコンを読み込みのローダー
    /// </summary>
    public class StatusChangeIconLoader
    {
        private const string ASSET_BUNDLE_NAME = "battle/status_change";
        private const string STATUS_CHANGE_ICON_RESOURCE_FORMAT = "StatusChangeIcon_Bf{0:D4}";
        private const string BATTLE_STATUS_ICON_RESOURCE_FORMAT = "BattleStatusIcon_{0}";
        private const string BATTLE_STATUS_ICON_RESOURCE_NUMBER_FORMAT = "BattleStatusIcon_Bf{0:D4}";

        public static IObservable<Sprite> LoadStatusChangeIcon(int resourceID)
        {
            if (resourceID == 0)
            {
                return Observable.Empty<Sprite>();
            }

            // For example, 5 gives StatusChangeIcon_Bf0005.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(STATUS_CHANGE_ICON_RESOURCE_FORMAT, resourceID)
            );
        }

        public static IObservable<Sprite> LoadBattleStatusIcon(string resourceSuffix)
        {
            if (resourceSuffix.IsNullOrEmpty())
            {
                return Observable.Empty<Sprite>();
            }

            // バトル中の単体/全体系ステータスアイコン
            if (resourceSuffix.Length > 4)
            {
                // For example, the five-character suffix AbcDe gives BattleStatusIcon_AbcDe.
                return AssetBundleManager.OnLoadAsset<Sprite>(
                    ASSET_BUNDLE_NAME,
                    string.Format(BATTLE_STATUS_ICON_RESOURCE_FORMAT, resourceSuffix)
                );
            }

            // 属性の中に0が入っているケースがある
            if (int.TryParse(resourceSuffix, out var num))
            {
                // Zero in any padded form, such as 0 or 0000, means there is no icon.
                if (num == 0)
                {
                    return Observable.Empty<Sprite>();
                }

                // Re-padding normalizes the number, so both 12 and 0012 give
                // BattleStatusIcon_Bf0012.
                return AssetBundleManager.OnLoadAsset<Sprite>(
                    ASSET_BUNDLE_NAME,
                    string.Format(BATTLE_STATUS_ICON_RESOURCE_NUMBER_FORMAT, num)
                );
            }

            // UIエラー回避用
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(BATTLE_STATUS_ICON_RESOURCE_FORMAT, resourceSuffix) // 存在しない属性が入ってきた場合用の対応
            );
        }
    }
}
