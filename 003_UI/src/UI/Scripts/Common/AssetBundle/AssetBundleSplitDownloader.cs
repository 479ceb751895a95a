/*
 * Resolves short name fragments into full asset bundle names taken from the manifest, and
 * downloads them either one bundle at a time with a running count or as one batch per screen. Most
 * public Download methods take a fixed fragment list, or build fragments by appending a lowercased
 * resource id, and pass them to DownloadAssetBundleNameList, which keeps every manifest name
 * containing a fragment; the matched names then go to AssetBundleManager in one call. DownloadAll
 * instead walks the whole manifest, downloading and unloading bundles one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Program.Scripts.Domains.Character;
using UniRx;
using UnityEngine;
using Utage;

// 「アセットバンドルの一括ダウンロード」を行う
namespace UI.Scripts.Common.AssetBundle
{
    public static class AssetBundleSplitDownloader
    {
        /// <summary>
        /// Emits how many bundles are still left and completes after the last one; the
        /// BehaviorSubject starts at the total, so a subscriber arriving later still gets the
        /// latest count.
        /// </summary>
        public static IObservable<int> DownloadAll(GameObject ownerGameObject)
        {
            var downloadList = AssetBundleManager.ManifestAllAssetBundles;
            // Copied because OnDownloadAssets removes entries from the list it is given, which
            // leaves the manifest array itself untouched.
            var assetBundleNames = new List<string>(downloadList);

            var assetBundleDownload = new BehaviorSubject<int>(assetBundleNames.Count);
            OnDownloadAssets(ownerGameObject, assetBundleNames, assetBundleDownload);
            return assetBundleDownload;
        }

        /// <summary>
        /// Downloads the first name, unloads it, removes it and calls itself again, so bundles go
        /// strictly one at a time in list order. For three names the observer receives 3, 2, 1, 0
        /// and then completion. The list passed in is changed in place.
        /// </summary>
        public static void OnDownloadAssets(GameObject ownerGameObject, List<string> assetBundleNames, IObserver<int> observer)
        {
            observer.OnNext(assetBundleNames.Count);
            // An empty list ends the chain: the observer gets 0 and completes without any
            // download.
            if (assetBundleNames.Count == 0)
            {
                observer.OnCompleted();
                return;
            }
            var targetAssetBundleNames = new List<string>();
            // A single name per call makes the count drop by exactly one for each finished bundle.
            targetAssetBundleNames.Add(assetBundleNames[0]);
            // AddTo ties each step's subscription to ownerGameObject, so destroying that object
            // disposes the pending step and the chain stops there.
            AssetBundleManager.OnDownloadAssets(targetAssetBundleNames)
                .Subscribe(
                    _ => { },
                    ex => observer.OnError(ex),
                    () =>
                    {
                        // Unload and remove happen only in the completion handler; an error from
                        // the download ends the chain without advancing and is passed on to the
                        // observer.
                        AssetBundleManager.UnloadAssetBundle(assetBundleNames[0]);
                        // Must run after the unload, which still reads assetBundleNames[0];
                        // removing first would unload the next bundle instead.
                        assetBundleNames.RemoveAt(0);

                        OnDownloadAssets(ownerGameObject, assetBundleNames, observer);
                    }).AddTo(ownerGameObject);
        }

        /// <summary>
        /// ダウンロードリストにあるAssetBundle名を列挙する
        /// </summary>
        private static List<string> DownloadAssetBundleNameList(string[] downloadList)
        {
            var ret = new List<string>();
            var downloadTargetlist = AssetBundleManager.ManifestAllAssetBundles;
            if (downloadList != null)
            {
                foreach (var downloadName in downloadList)
                {
                    foreach (var downloadTargetName in downloadTargetlist)
                    {
                        // Matching is by substring, not prefix or equality: "battle/common_effect"
                        // matches both "battle/common_effect" and
                        // "battle/common_effect_container". A manifest name matched by two
                        // fragments is added twice, and a null fragment list gives an empty
                        // result.
                        if (downloadTargetName.Contains(downloadName))
                        {
                            ret.Add(downloadTargetName);
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Batch form: one OnDownloadAssets call for all matched names, with no unloading
        /// afterwards.
        /// </summary>
        private static IObservable<Unit> DownloadAssetBundle(string[] downloadList)
        {
            var assetBundleNames = DownloadAssetBundleNameList(downloadList);
            return AssetBundleManager.OnDownloadAssets(assetBundleNames);
        }

        private static IEnumerator DownloadAssetBundleAsCoroutine(string[] downloadList)
        {
            var assetBundleNames = DownloadAssetBundleNameList(downloadList);
            // Coroutine form of the same lookup; nothing downloads until the caller runs the
            // returned enumerator.
            yield return AssetBundleManager.DownloadAssets(assetBundleNames);
        }

        //処理の序盤に呼び出すAssetBundleのダウンロードリスト
        private static readonly string[] _beginDownloadList = new[]
        {
            "notice/gacha/",
            "notice/shop/",
            "notice/notice/",
            "navichara/",

            "common/item_thumbnail_",
            "gacha/gacha_providin_proportion_",
            "login_bonus/voice/",
            "icon/icon_gacha_designated",
            "gacha/rarity_card",
            "guild/guild_icon",
            "quest/spquest_pageimage",
            "quest/backgroundimage/top",
            "icon/icon_shop_designated",
            "shop/background",
            "title/background",
            "stamp/stamp",
            "op_movie",
            "sub_tutorial/sp_quest",
            "sub_tutorial/arena",
            "sub_tutorial/character_enhance",
            "sub_tutorial/character_party",
            "sub_tutorial/character_evolution",
            "sub_tutorial/character_breaklimit",
            "sub_tutorial/equipment_enhance",
            "sub_tutorial/equipment_set",
            "arena/arena_icon",
            "battle/status_change",

            //マイページのダウンロード
            "mypage/background",
            "mission/mission_thumbnail",

            //デイリーボーナスのタイトルとデイリーボーナス画面の背景画像
            "login_bonus/title_logo",
            "login_bonus/background",

            "icon/icon_common",
            "common/common_fade",
            "message_window/character",
            "common/user_thumbnail",
            "common/grade_image",
            "character/auto_skill_icon",

            "preinstall/bgm/bgm_title/",
            "preinstall/se/se_jingle/",
            "preinstall/se/se_ui/common/",
            "preinstall/se/se_ui/special/",
            "preinstall/title_sound",

            "bgm/bgm_page/",

            //キャラクター関連の音声
            "outgame/voice/navicharacter",
            "outgame/voice/shop",
        };

        //マイページ進入時にのみ読み込むリソース
        private static readonly string[] _myPageDownloadUseResource = new[]
        {
            "mypage/banner/",
        };

        //メインストーリー進入時にのみ読み込むリソースのリスト
        private static readonly string[] _mainQuestDownloadList = new[]
        {
            "quest/backgroundimage/chapter/",
            "episode/episode_main_",
            "quest/mainquest_chapter_background_image"
        };

        //キャラクター情報表示時にダウンロードが必要なデータのリスト
        private static readonly string[] _characterDownloadResourceIdList = new[]
        {
            "episode/episode_chara_",
            "battle/battlepage_resource_",
            "common/chara/standing_picture_",
            "common/character_thumbnail_",
            "quest/organization_character_image_",
            "ingame/voice/",
            "outgame/",
        };

        //キャラクター情報表示時にダウンロードが必要なデータのリスト
        private static readonly string[] _characterDownloadList = new[]
        {
            "character/auto_skill_icon",
            "ingame/voice/dasuto",
        };

        //装備の出力時にダウンロードに成功していないと、失敗した状態で止まり、固まってしまうため追加。
        private static readonly string[] _equipmentDownloadResourceIDList = new[]
        {
            "common/equipment_thumbnail_",
            "battle/pageinner_equipment_image_"
        };

        //バトル開始時にダウンロードが必要なデータのリスト
        private static readonly string[] _battleDownloadList = new[]
        {
            "battle/oa",
            "battle/ui_animation_battle_pve",
            "battle/ui_animation_battle_pvp",
            "battle/ui_animation_battle_common",
            "battle/ui_animation_battle_oa/prefab",
            "battle/ui_animation_battle_beforeboss",
            "battle/critical_effect",
            "battle/common_effect",
            "bgm/bgm_battle",
        };

        /// <summary>
        /// Lowercase folder names for the five character types, used by DownloadForOracleAssist
        /// through a direct index.
        /// </summary>
        private static readonly Dictionary<CharacterType, string> _characterTypeNameMap =
            new Dictionary<CharacterType, string>()
        {
            { CharacterType.Attacker, "attack" },
            { CharacterType.Defender, "defense" },
            { CharacterType.Tricky, "tricky" },
            { CharacterType.Balance, "balance" },
            { CharacterType.Healer, "healer" }
        };

        //処理の序盤にダウンロードする場合
        public static IObservable<Unit> DownloadBegin()
        {
            return DownloadAssetBundle(_beginDownloadList);
        }

        //マイページ進入時にダウンロードする場合
        public static IObservable<Unit> DownloadMyPage()
        {
            return DownloadAssetBundle(_myPageDownloadUseResource);
        }
        
        //ダウンロード対象のAssetBundleをチェックしてダウンロードを行う
        public static IObservable<Unit> DownloadADV(List<string> needAssetBundleNames)
        {
            // Installs the callback only when a different one is set, so repeated calls don't
            // reassign it; it stays set after the download.
            if (AssetFileManager.GetInstance().CallbackError != UtageFileLoadErrorCallback)
            {
                AssetFileManager.SetLoadErrorCallBack(UtageFileLoadErrorCallback);
            }
            
            return DownloadAssetBundle(needAssetBundleNames.ToArray());
        }

        /// <summary>
        /// Error handler for AssetFileManager: logs the message and file name, then by reflection
        /// sets the non-public isWaitingRetry field to false and invokes the non-public
        /// ReloadFileSub method with the failed file. Both members are looked up by name on each
        /// call; if one is not found the lookup returns null and the following SetValue or Invoke
        /// throws.
        /// </summary>
        private static void UtageFileLoadErrorCallback(AssetFile file)
        {
            var errorText = string.Format("DownloadADV:{0}\n{1}", file.LoadErrorMsg, file.FileName); 
            Debug.LogError(errorText);
            var isWaitingRetry = typeof(AssetFileManager).GetField("isWaitingRetry", 
                System.Reflection.BindingFlags.SetField |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance
            );
            isWaitingRetry.SetValue(AssetFileManager.GetInstance(), false);
            var method = typeof(AssetFileManager).GetMethod("ReloadFileSub",
                System.Reflection.BindingFlags.InvokeMethod |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance
            );
            method.Invoke(AssetFileManager.GetInstance(), new object[] {file});
        }

        
        //メインクエスト画面進入時にダウンロードする場合
        public static IObservable<Unit> DownloadMainQuest()
        {
            return DownloadAssetBundle(_mainQuestDownloadList);
        }

        //特定のキャラクター画面進入時にダウンロードする場合 IDは5桁
        public static IObservable<Unit> DownloadCharacter(string resourceID_ch)
        {
            // Starts from the fixed names, then adds one fragment per prefix; id "10001" adds
            // "episode/episode_chara_10001", "ingame/voice/10001", "outgame/10001" and so on, and
            // "outgame/10001" matches any manifest name containing it.
            var downloadNameList = new List<string>(_characterDownloadList);
            foreach (var name in _characterDownloadResourceIdList)
            {
                downloadNameList.Add(name + resourceID_ch.ToLower());
            }
            return DownloadAssetBundle(downloadNameList.ToArray());
        }

        //複数のキャラクター画面進入時にダウンロードする場合
        public static IObservable<Unit> DownloadCharacters(IEnumerable<string> resourceIDs)
        {
            // For ids "10001" and "10002" the list holds seven fragments per id in id order, then
            // the two fixed names once at the end; an empty sequence leaves only the fixed names.
            var downloadNameList = resourceIDs
                .SelectMany(resourceID => _characterDownloadResourceIdList.Select(name => name + resourceID.ToLower()))
                .Concat(new List<string>(_characterDownloadList))
                .ToArray();
            return DownloadAssetBundle(downloadNameList);
        }

        //特定の装備ID周りの画面進入時にダウンロードする場合 IDは8桁
        public static IObservable<Unit> DownloadEquipment(string resourceID_eq)
        {
            // Two fragments per id: "20000001" gives "common/equipment_thumbnail_20000001" and
            // "battle/pageinner_equipment_image_20000001".
            var downloadNameList = _equipmentDownloadResourceIDList.Select(name => name + resourceID_eq.ToLower()).ToArray();
            return DownloadAssetBundle(downloadNameList);
        }

        public static IObservable<Unit> DownloadEquipments(IEnumerable<string> resourceIDs)
        {
            // No fixed names are added here, so an empty id sequence yields an empty fragment
            // list.
            var downloadNameList = resourceIDs
                .SelectMany(resourceID => _equipmentDownloadResourceIDList.Select(name => name + resourceID.ToLower()))
                .ToArray();
            return DownloadAssetBundle(downloadNameList);
        }

        //バトル開始時にダウンロードする場合
        public static IEnumerator DownloadBattle()
        {
            return DownloadAssetBundleAsCoroutine(_battleDownloadList);
        }

        //オラクルアシスト開始時にダウンロードする場合
        public static IObservable<Unit> DownloadForOracleAssist(CharacterType type)
        {
            // A type missing from the map throws KeyNotFoundException; Healer gives
            // "battle/ui_animation_battle_oa/healer", which is still matched by substring.
            var fileName = string.Format("battle/ui_animation_battle_oa/{0}", _characterTypeNameMap[type]);
            Debug.Log("+ Loading " + fileName);
            return DownloadAssetBundle(new[] { fileName });
        }
    }
}
