/*
 * Loads navigation character assets from asset bundles: animation prefabs chosen by navi chara
 * type, event standing pictures and face atlases chosen by event type, and numbered mission
 * voices. Every name is built with string.Format from the IDs. Event bundles sit under a
 * snake_case folder made from the enum name. Face atlases come back as textures, and callers pass
 * them to CutCharacterFace to get one 256 by 256 cell. None of these methods checks for an empty
 * ID. A null ID throws at ToLower in the methods that call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AssetBundles;
using Program.Scripts.Domains.Event;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using EventType = Program.Scripts.Domains.Event.EventType;

namespace UI.Scripts.Common.AssetBundle
{
    /// <summary>
    /// ナビキャラ関連のアセット読み込み
    /// </summary>
    public class NaviCharaLoader
    {
        private const int TEXTURE_WIDTH = 1024;
        private const int TEXTURE_HEIGHT = 1024;
        
        /// <summary>
        /// スプライトシートの1列あたりの枚数
        /// </summary>
        private const int LINE = 4;
        
        /// <summary>
        /// アセットバンドル上のスプライト一枚目の大きさ
        /// </summary>
        private const int SPRITE_WIDTH = 256;
        private const int SPRITE_HEIGHT = 256;

        /// <summary>
        /// The prefab bundle name uses the resource ID exactly as given, without lowercasing.
        /// </summary>
        private const string ASSET_BUNDLE_NAME = "navichara/{0}";

        /// <summary>
        /// Maps each navi chara type to the prefix of its prefab asset name. GetResourceNamePrefix
        /// handles any type that is not listed here.
        /// </summary>
        private static readonly Dictionary<NaviCharaType, string> RESOURCE_NAME_PREFIX_TABLE =
            new Dictionary<NaviCharaType, string>
            {
                {NaviCharaType.Shop, "NaviCharacterShop"},
                {NaviCharaType.Mission, "NaviCharacterMission"},
                {NaviCharaType.LoginBonus, "NaviCharaLoginBonus"},
            };

        /// <summary>
        /// The first slot is the snake_case event type and the second is the lowercased ID.
        /// </summary>
        private const string EVENT_ASSET_BUNDLE_NAME = "{0}/resource/{1}";
        /// <summary>
        /// The voice ID is zero-padded to four digits. For example, ID Abc with voice 7 gives
        /// mission/voice/abc/0007.
        /// </summary>
        private const string VOICE_ASSET_BUNDLE_NAME = "mission/voice/{0}/{1:d4}";
        /// <summary>
        /// Event asset names start with the enum name in its original form, unlike the snake_case
        /// bundle folder.
        /// </summary>
        private const string STANDING_IMAGE_RESOURCE_FORMAT = "{0}NaviCharacterImage_{1}";
        private const string EVENT_FACE_IMAGE_RESOURCE_FORMAT = "{0}NaviCharacterAtlasImage_{1}";
        /// <summary>
        /// The voice asset keeps the ID's case, so ID Abc with voice 7 gives
        /// Vo_Woman_Mission_Abc_0007.
        /// </summary>
        private const string VOICE_RESOURCE_FORMAT = "Vo_Woman_Mission_{0}_{1:d4}";
        private const string PREFAB_RESOURCE_FORMAT = "{0}Animation_{1}";

        /// <summary>
        /// キャラのプレハブ読み込み
        /// </summary>
        /// <param name="naviCharaType"></param>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<GameObject> LoadPrefab(NaviCharaType naviCharaType, string resourceID)
        {
            // For example, type Shop with ID abc gives the bundle navichara/abc and the asset
            // NaviCharacterShopAnimation_abc.
            return AssetBundleManager.OnLoadAsset<GameObject>(string.Format(ASSET_BUNDLE_NAME, resourceID),
                string.Format(PREFAB_RESOURCE_FORMAT, GetResourceNamePrefix(naviCharaType), resourceID));
        }

        /// <summary>
        /// イベントナビキャラの立ち絵画像表示
        /// </summary>
        /// <returns></returns>
        public static IObservable<Sprite> LoadEventStandingImage(EventType eventType, string resourceID)
        {
            // The standing image and the face atlas share one event bundle and differ only in
            // asset name.
            return AssetBundleManager.OnLoadAsset<Sprite>(FormatEventAssetBundleName(eventType, resourceID),
                string.Format(STANDING_IMAGE_RESOURCE_FORMAT, eventType, resourceID));
        }

        /// <summary>
        /// イベントナビキャラの顔アトラステクスチャーの読み込み
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="resourceID"></param>
        /// <returns></returns>
        public static IObservable<Texture2D> LoadEventFaceImage(EventType eventType, string resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Texture2D>(FormatEventAssetBundleName(eventType, resourceID),
                string.Format(EVENT_FACE_IMAGE_RESOURCE_FORMAT, eventType, resourceID));
        }

        public static IObservable<AudioClip> LoadVoice(string resourceID, int voiceID)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(string.Format(VOICE_ASSET_BUNDLE_NAME, resourceID.ToLower(), voiceID),
                string.Format(VOICE_RESOURCE_FORMAT, resourceID, voiceID));
        }

        /// <summary>
        /// キャラクターの顔画像切り出し
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="faceID"></param>
        /// <returns></returns>
        public static Sprite CutCharacterFace(Texture2D texture, int faceID)
        {
            // Column is faceID mod 4. For faceID 5 that is 1, so x = 256.
            var spriteX = faceID % LINE * SPRITE_WIDTH;
            // Row is faceID div 4, flipped because texture Y grows upward. FaceID 5 gives (4 - 1 -
            // 1) * 256 = 512.
            var spriteY = (LINE - faceID / LINE - 1) * SPRITE_HEIGHT;
            // Every call creates a new Sprite with its pivot at the bottom-left of the cell.
            return Sprite.Create(texture,
                new Rect(spriteX, spriteY, SPRITE_WIDTH, SPRITE_HEIGHT), Vector2.zero);
        }

        private static string GetResourceNamePrefix(NaviCharaType naviCharaType)
        {
            try
            {
                // The indexer throws for a type that is missing from the table, and the catch
                // below handles that.
                return RESOURCE_NAME_PREFIX_TABLE[naviCharaType];
            }
            catch (Exception)
            {
                Debug.LogError($"Undefined navi chara resource name prefix! [{naviCharaType}]");
                // Returns a prefix taken from the table instead of rethrowing, so a missing type
                // still produces a load request.
                return RESOURCE_NAME_PREFIX_TABLE.Values.LastOrDefault();
            }
        }

        private static string FormatEventAssetBundleName(EventType eventType, string resourceID)
        {
            // Snake_case folder plus lowercased ID. An event type named AbcDef with ID X1 gives
            // abc_def/resource/x1.
            return string.Format(EVENT_ASSET_BUNDLE_NAME, EventTypeToSnakeCase(eventType), resourceID.ToLower());
        }

        private static string EventTypeToSnakeCase(EventType eventType)
        {
            // Puts an underscore before each uppercase letter and lowercases it. Substring(1) then
            // drops the leading underscore, so AbcDef becomes abc_def. Digits and lowercase
            // letters are left unchanged.
            return Regex.Replace(eventType.ToString(), "[A-Z]",
                m => "_" + m.ToString().ToLower()).Substring(1);
        }
    }
}
