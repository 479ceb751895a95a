/*
 * Builds bundle and asset names for battle presentation data, such as wave and fight animations,
 * oracle assist effects, cut-in images and voices, backgrounds, avatars, hit effects, sound
 * effects and result voices, and returns AssetBundleManager load observables for them. Most
 * methods format an id into a fixed pattern and make one load call. LoadOracleAssistEffectData and
 * LoadCommonEffect map the loaded asset to a part of it, and LoadVoice chains two loads so a
 * missing woman's voice falls back to a man's. No method here caches results.
 */
using System;
using AssetBundles;
using BattleStage.Scripts;
using BattleStage.Scripts.Debug.Skill.OracleAssist;
using BattleStage.Scripts.Effect;
using BattleStage.Scripts.Utils;
using Program.Scripts.Domains.Character;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Common.AssetBundle
{
    public static class BattleResourceLoader
    {
        /// <summary>
        /// One bundle holds both the PVE wave start and wave count prefabs.
        /// </summary>
        const string PVE_WAVE_ANIMATION_ASSET_BUNDLE = "battle/ui_animation_battle_pve";
        const string PVE_WAVE_START_ANIMATION = "WaveStart_Pve";
        const string PVE_WAVE_COUNT_ANIMATION = "WaveCount_Pve";

        const string PVP_WAVE_ANIMATION_ASSET_BUNDLE = "battle/ui_animation_battle_pvp";
        const string PVP_WAVE_START_ANIMATION = "BeforeBattle_Pvp";
        
        const string BATTLE_FIGHT_ANIMATION_ASSET_BUNDLE = "battle/ui_animation_battle_common";
        const string BATTLE_FIGHT_ANIMATION = "Fight_Common";

        //OA演出データの場所
        const string OA_EFFECT_DATA_ASSETBUNDLE_NAME_FORMAT = "battle/oracle_assist/effect/{0}";
        const string OA_EFFECT_DATA_ASSET_NAME_FORMAT = "{0}OracleAssistEffectData";
        //OAカットイン画像の場所
        const string OA_CUT_IN_IMAGE_ASSET_BUNDLE_NAME = "battle/oa";
        /// <summary>
        /// D4 pads the id to four digits: 12 gives "BattleOracleAssistCharacterImage_Oate0012".
        /// </summary>
        const string OA_CUT_IN_IMAGE_RESOURCE_NAME_FORMAT = "BattleOracleAssistCharacterImage_Oate{0:D4}";
        //OAカットインのボイステスト用音声の場所
        const string OA_CUT_IN_VOICE_ASSET_BUNDLE_NAME = "ingame/voice/mob0001";
        /// <summary>
        /// Id 72 gives "Vo_Woman_Mob0001_0072_01" inside the fixed "ingame/voice/mob0001" bundle.
        /// </summary>
        const string OA_CUT_IN_VOICE_RESOURCE_NAME_FORMAT = "Vo_Woman_Mob0001_{0:D4}_01";
        //バトル背景の場所
        const string BACKGROUND_ASSET_BUNDLE_NAME_FORMAT = "battle/background/{0}";
        const string BACKGROUND_RESOURCE_NAME_FORMAT = "{0}_Battle_Bg";
        //プレイヤー、敵ユニットの場所
        const string BATTLE_AVATAR_RESOURCE_NAME = "battle/avatar/{0}";

        const string COMMON_EFFECT_BUNDLE_NAME = "battle/common_effect_container";
        const string COMMON_EFFECT_NAME = "CommonHitEffectContainer";

        /// <summary>
        /// Focus and block effects share "battle/common_effect"; since the split downloader matches
        /// by substring, its "battle/common_effect" entry also covers a manifest name
        /// "battle/common_effect_container".
        /// </summary>
        const string FORCUS_EFFECT_BUNDLE_NAME = "battle/common_effect";
        const string FORCUS_RESOURCE_NAME = "Forcus{0:D2}";

        const string BLOCK_EFFECT_ASSET_BUNDLE_NAME = "battle/common_effect";
        const string BLOCK_EFFECT_RESOURCE_NAME = "block";

        const string MISS_EFFECT_ASSET_BUNDLE_NAME = "battle/hit_effect";
        const string MISS_EFFECT_RESOURCE_NAME = "HefMISS";

        const string BATTLE_SE_ASSETUBUNDLE_NAME = "ingame/se/se_battle/{0}";
        const string BATTLE_SE_ASSET_NAME_FORMAT = "Se_Battle_{0}";

        /// <summary>
        /// Candidate ids for the oracle assist ready voice; LoadOAReadyVoice passes this list to
        /// RandomOrDefaultForView and loads the id it returns.
        /// </summary>
        private static readonly List<int> OA_READY_VOCIE_ID_LIST = new List<int>()
        {
            70, 71, 72, 73, 74
        };

        const string BATTLE_VOICE_ASSETUBUNDLE_NAME = "ingame/voice/{0}";
        const string BATTLE_WOMAN_VOICE_ASSET_NAME_FORMAT = "Vo_Woman_{0}_{1:D4}_01";
        const string BATTLE_MAN_VOICE_ASSET_NAME_FORMAT = "Vo_Man_{0}_{1:D4}_01";
        /// <summary>
        /// 23 is used when isVictory is true and 61 otherwise, formatted as 0023 and 0061 in the
        /// asset name.
        /// </summary>
        public const int BATTLE_VOICE_WIN_RESULT_ID = 23;
        public const int BATTLE_VOICE_LOSE_RESULT_ID = 61;

        //! PVEウェーブ開始演出を取得する
        public static IObservable<GameObject> LoadWaveStartPrefab()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(PVE_WAVE_ANIMATION_ASSET_BUNDLE, PVE_WAVE_START_ANIMATION);
        }

        //! PVPウェーブ開始演出を取得する
        public static IObservable<GameObject> LoadPvpStartPrefab()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(PVP_WAVE_ANIMATION_ASSET_BUNDLE, PVP_WAVE_START_ANIMATION);
        }

        //! PVEウェーブ経過演出を取得する
        public static IObservable<GameObject> LoadWaveCountPrefab()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(PVE_WAVE_ANIMATION_ASSET_BUNDLE, PVE_WAVE_COUNT_ANIMATION);
        }

        //! バトル開始演出を取得する
        public static IObservable<GameObject> LoadFightPrefab()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(BATTLE_FIGHT_ANIMATION_ASSET_BUNDLE, BATTLE_FIGHT_ANIMATION);
        }

        /// <summary>
        /// オラクルアシスト演出に必要なアセットを取得する
        /// </summary>
        public static IObservable<BattleViewAttackEffect> LoadOracleAssistEffectData(CharacterType type)
        {
            // Uses the enum's ToString text without lowercasing, so Attacker gives bundle
            // "battle/oracle_assist/effect/Attacker" and asset "AttackerOracleAssistEffectData";
            // only the loaded data's _attackEffect is emitted.
            var assetBundleName = string.Format(OA_EFFECT_DATA_ASSETBUNDLE_NAME_FORMAT, type.ToString());
            var assetName = string.Format(OA_EFFECT_DATA_ASSET_NAME_FORMAT, type.ToString());
            return Observable.Select(AssetBundleManager.OnLoadAssetWithError<OracleAssistEffectData>(assetBundleName, assetName),
                x => x._attackEffect);
        }

        //! OAカットインで用いる画像を取得する
        public static IObservable<Sprite> LoadOaCutInImage(int resourceID)
        {
            return AssetBundleManager.OnLoadAsset<Sprite>(OA_CUT_IN_IMAGE_ASSET_BUNDLE_NAME,
                string.Format(OA_CUT_IN_IMAGE_RESOURCE_NAME_FORMAT, resourceID));
        }

        //! OAカットインで用いるボイスを取得する（キャラはrunner決め打ち）
        public static IObservable<AudioClip> LoadOAInVoice(int resourceID)
        {
            return AssetBundleManager.OnLoadAsset<AudioClip>(OA_CUT_IN_VOICE_ASSET_BUNDLE_NAME,
                string.Format(OA_CUT_IN_VOICE_RESOURCE_NAME_FORMAT, resourceID));
        }

        //! OA準備音声を取得する（キャラはrunner決め打ち）
        public static IObservable<AudioClip> LoadOAReadyVoice()
        {
            return LoadOAInVoice(OA_READY_VOCIE_ID_LIST.RandomOrDefaultForView());
        }

        //! バトル画面の背景を取得する
        public static IObservable<GameObject> LoadBackGroundPrefab(string backgroundId)
        {
            // The bundle name lowercases the id while the asset name keeps it: "Stage01" gives
            // "battle/background/stage01" and "Stage01_Battle_Bg".
            return AssetBundleManager.OnLoadAsset<GameObject>(string.Format(BACKGROUND_ASSET_BUNDLE_NAME_FORMAT, backgroundId.ToLower()),
                string.Format(BACKGROUND_RESOURCE_NAME_FORMAT, backgroundId));
        }

        //! バトル画面のアバター画像を取得する
        //! 味方：キャラクターリソースID
        //! 敵 ： メインに設定されたリソースID
        public static IObservable<GameObject> LoadAvatar(string resourceId)
        {
            // The asset name is the id unchanged, while the bundle name lowercases it: "Chara01"
            // is read from "battle/avatar/chara01".
            return AssetBundleManager.OnLoadAssetWithError<GameObject>(string.Format(BATTLE_AVATAR_RESOURCE_NAME, resourceId.ToLower()),
                resourceId);
        }

        //! バトル画面の攻撃受けアニメなどで使うエフェクトを取得する
        public static IObservable<IEnumerable<GameObject>> LoadCommonEffect()
        {
            // Loads the CommonHitEffectContainer asset and emits whatever its GetAssetBundles
            // returns as one sequence.
            return AssetBundleManager.OnLoadAsset<CommonHitEffectContainer>(COMMON_EFFECT_BUNDLE_NAME, COMMON_EFFECT_NAME).Select(x => x.GetAssetBundles());
        }

        //! フォーカス演出を取得する
        //! 01と02でアニメーションが違う
        public static IObservable<GameObject> LoadForcusAnimation(int forcusId)
        {
            // Two-digit padding: 1 gives "Forcus01", 2 gives "Forcus02".
            return AssetBundleManager.OnLoadAsset<GameObject>(FORCUS_EFFECT_BUNDLE_NAME, string.Format(FORCUS_RESOURCE_NAME, forcusId));
        }
        
        //! ブロック演出を取得する
        public static IObservable<GameObject> LoadBlockEffect()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(BLOCK_EFFECT_ASSET_BUNDLE_NAME, BLOCK_EFFECT_RESOURCE_NAME);
        }

        public static IObservable<GameObject> LoadMissEffect()
        {
            return AssetBundleManager.OnLoadAsset<GameObject>(MISS_EFFECT_ASSET_BUNDLE_NAME, MISS_EFFECT_RESOURCE_NAME);
        }

        //! SEを取得する
        public static IObservable<AudioClip> LoadSE(string seID)
        {
            // The id is used unchanged in both names: "Hit" gives bundle "ingame/se/se_battle/Hit"
            // and asset "Se_Battle_Hit".
            return AssetBundleManager.OnLoadAssetWithError<AudioClip>(string.Format(BATTLE_SE_ASSETUBUNDLE_NAME, seID),
                string.Format(BATTLE_SE_ASSET_NAME_FORMAT, seID));
        }

        //! ボイスを取得する
        public static IObservable<AudioClip> LoadVoice(string resourceID, bool isVictory)
        {
            var voiceId = isVictory ? BATTLE_VOICE_WIN_RESULT_ID : BATTLE_VOICE_LOSE_RESULT_ID;
            // Tries the woman's voice first and, on any error from that load, the man's voice from
            // the same bundle: "chara01" after a win tries "Vo_Woman_chara01_0023_01", then
            // "Vo_Man_chara01_0023_01". The bundle name uses the id without lowercasing.
            return Observable.Create<AudioClip>(
                              observer =>
                              {
                                  AssetBundleManager.OnLoadAsset<AudioClip>(
                                              string.Format(BATTLE_VOICE_ASSETUBUNDLE_NAME, resourceID),
                                              string.Format(BATTLE_WOMAN_VOICE_ASSET_NAME_FORMAT,
                                                            resourceID, voiceId))
                                          .Subscribe(
                                              woman =>
                                              {
                                                  observer.OnNext(woman);
                                                  observer.OnCompleted();
                                              },
                                              _ =>
                                              {
                                                  AssetBundleManager.OnLoadAsset<AudioClip>(
                                                                    string.Format(
                                                                        BATTLE_VOICE_ASSETUBUNDLE_NAME, resourceID),
                                                                    string.Format(
                                                                        BATTLE_MAN_VOICE_ASSET_NAME_FORMAT,
                                                                        resourceID, voiceId))
                                                                .Subscribe(man =>
                                                                {
                                                                    observer.OnNext(man);
                                                                    observer.OnCompleted();
                                                                });
                                              });
                                  // The inner subscriptions are not returned, so disposing the
                                  // subscription to this observable does not stop loads already
                                  // started.
                                  return Disposable.Empty;
                              });
        }
    }
}
