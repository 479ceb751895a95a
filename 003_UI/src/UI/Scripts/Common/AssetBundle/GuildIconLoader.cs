/*
 * Loads a guild icon Sprite from the guild/guild_icon bundle by adding the resource ID to
 * "GuildIcon_".
 */
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// オンラインマニュアル/07_AssetBundle/00_ロード系の命名規則表.xlsxに記載しています。
    /// 名前	形式
    /// AssetBundle名	guild/guild_icon
    /// ロードファイル名	GuildIcon_ResouceID(数値4桁)
    /// </summary>
    public static class GuildIconLoader
    {
        const string ASSET_BUNDLE_NAME = "guild/guild_icon";
        /// <summary>
        /// The ID reaches Format as a string, and a string takes no format specifier, so D4 adds no
        /// padding. "12" gives "GuildIcon_12", and the caller must supply any four-digit form.
        /// </summary>
        const string GUILD_ICON_RESOURCE_NAME_FORMAT = "GuildIcon_{0:D4}";

        public static IObservable<Sprite> LoadGuildIconImage(string resourceID)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return Observable.Empty<Sprite>();
            }
            return AssetBundleManager.OnLoadAsset<Sprite>(
                ASSET_BUNDLE_NAME,
                string.Format(GUILD_ICON_RESOURCE_NAME_FORMAT, resourceID));
        }
    }
}
