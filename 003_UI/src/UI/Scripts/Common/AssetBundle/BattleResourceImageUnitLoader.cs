/*
 * Loads a character's two active skill icons and battle thumbnail from the bundle
 * "battle/battlepage_resource_" plus the lowercased id, one of the fragments DownloadCharacter
 * requests. Only the thumbnail observable is kept in the static cache; the skill icon methods
 * start a new load on each call.
 */
using System.Collections.Generic;
using AssetBundles;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public class BattleResourceImageUnitLoader
    {
        private const string ASSET_BUNDLE_NAME_FORMAT = "battle/battlepage_resource_{0}";
        private const string FIRST_SKILL_ICON_RESOURCE_FORMAT = "ActiveSkill1Image_{0}";
        private const string SECOND_SKILL_ICON_RESOURCE_FORMAT = "ActiveSkill2Image_{0}";
        private const string BATTLE_PLAYER_RESOURCE_FORMAT = "BattleCharacterThumbnail_{0}";
        private static Dictionary<string, IObservable<Sprite>> iconCache = new Dictionary<string, IObservable<Sprite>>();
        public static IObservable<Sprite> LoadFirstSkillIcon(string resourceID)
        {
            // Id "10001" gives bundle "battle/battlepage_resource_10001" and asset
            // "ActiveSkill1Image_10001"; the asset name keeps the id's original case.
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
                string.Format(FIRST_SKILL_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadSecondSkillIcon(string resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
                string.Format(SECOND_SKILL_ICON_RESOURCE_FORMAT, resourceID));
        }

        public static IObservable<Sprite> LoadCharacterIcon(string resourceID)
        {
            IObservable<Sprite> result;
            // The cache key is the id exactly as passed, before lowercasing, so "A1" and "a1" are
            // cached separately.
            if (iconCache.TryGetValue(resourceID, out result))
            {
                return result;
            }
            result = AssetBundleManager.OnLoadAsset<Sprite>(
                string.Format(ASSET_BUNDLE_NAME_FORMAT, resourceID.ToLower()),
                string.Format(BATTLE_PLAYER_RESOURCE_FORMAT, resourceID));
            iconCache[resourceID] = result;
            return result;
        }
    }
}
