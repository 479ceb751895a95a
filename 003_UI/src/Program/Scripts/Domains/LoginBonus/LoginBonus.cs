/*
 * Holds one login bonus response as read-only data for the screen that shows it: the images,
 * rewards, sounds and voice to present, and whether another bonus follows. All values are fixed in
 * the constructor, and the class adds no logic of its own.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace Program.Scripts.Domains.LoginBonus
{
    /// <summary>
    /// ログインボーナスレスポンスのドメインロジック
    /// </summary>
    public class LoginBonus
    {
        /// <summary>
        /// 背景画像のリソースID.
        /// </summary>
        public string BackgroundImageResourceID { get; }

        /// <summary>
        /// ナビキャラ画像のリソースID.
        /// </summary>
        public string NaviCharaImageResourceID { get; }

        /// <summary>
        /// タイトルロゴ画像のリソースID.
        /// </summary>
        public string TitleLogoImageResourceID { get; }

        /// <summary>
        /// ログインボーナスで受け取る報酬のデータリスト
        /// </summary>
        public List<IBonusData> RewardDataList { get; }

        /// <summary>
        /// 今日受け取る報酬のインデックス
        /// </summary>
        public int TodayAcquiredRewardIndex { get; }

        /// <summary>
        /// シートループするかどうか.
        /// </summary>
        public bool IsSheetLoop { get; }

        /// <summary>
        /// 対象のセットリスト
        /// </summary>
        public Dictionary<LoginBonusSEKind, AudioClip> SetMap { get; }

        /// <summary>
        /// Promo Voiceのリソースデータ
        /// </summary>
        public string Voice { get; }

        /// <summary>
        /// Promo Voiceの保管場所作成用
        /// </summary>
        public string VoiceSetID { get; }
        
        /// <summary>
        /// 次回ログインボーナスの有無
        /// </summary>
        public bool IsNextLoginBonus { get; }

        /// <summary>
        /// Stores each argument as given without validation, so null strings, a null list or map,
        /// or any index value pass through unchanged.
        /// </summary>
        public LoginBonus(
            string backgroundImageResourceID,
            string naviCharaImageResourceID,
            string titleLogoImageResourceID,
            List<IBonusData> rewardDataList,
            int todayAcquiredRewardIndex,
            bool isSheetLoop,
            Dictionary<LoginBonusSEKind, AudioClip> setMap,
            string voice,
            string voiceSetID,
            bool isNextLoginBonus
        )
        {
            BackgroundImageResourceID = backgroundImageResourceID;
            NaviCharaImageResourceID = naviCharaImageResourceID;
            TitleLogoImageResourceID = titleLogoImageResourceID;
            // The list and the dictionary are kept by reference. Later changes the caller makes to
            // them show through RewardDataList and SetMap, because the properties are read-only
            // but their contents are not.
            RewardDataList = rewardDataList;
            TodayAcquiredRewardIndex = todayAcquiredRewardIndex;
            IsSheetLoop = isSheetLoop;
            SetMap = setMap;
            Voice = voice;
            VoiceSetID = voiceSetID;
            IsNextLoginBonus = isNextLoginBonus;
        }
    }
}
