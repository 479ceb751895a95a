/*
 * Identifies the jingles passed to ISoundPlayer.PlayJingle. Values are explicit and grouped by
 * feature: title 1–3, gacha 10–25, oracle assist 30–36, login bonus 40–46, battle results 50–61,
 * battle effects 65–85, enhancement 90–97, and miscellaneous 100–126. A new member must take a
 * number that is not in use, because position does not set the value.
 */
using Program.Scripts.Utils;

namespace UI.Scripts.Sound
{
    /// <summary>
    /// No member is 0, so default(JingleType) is not a named jingle.
    /// </summary>
    public enum JingleType
    {
    
        /// <summary>
        /// タイトル動画開始
        /// </summary>
        TitleMovieStart = 1,

        /// <summary>
        /// ゲームスタートボタン
        /// </summary>
        TitleGameStart = 2,

        /// <summary>
        /// 待機ボタン
        /// </summary>
        TitleTap = 3,

        #region ガチャ

        /// <summary>
        /// ガチャカード演出初回
        /// </summary>
        GachaFirst = 10,

        /// <summary>
        /// 1枚目めくり待ち
        /// </summary>
        GachaTapWait = 11,

        /// <summary>
        /// 基礎ネルギー解放
        /// </summary>
        GachaTapToDischarge = 12,

        /// <summary>
        /// 銅カード解放
        /// </summary>
        GachaDischargeCopper = 13,

        /// <summary>
        /// 銀カード解放
        /// </summary>
        GachaDischargeSilver = 14,

        /// <summary>
        /// 金カード解放
        /// </summary>
        GachaDischargeGold = 15,

        /// <summary>
        /// 演出中
        /// </summary>
        GachaDiscretion = 16,

        /// <summary>
        /// 銅カード獲得
        /// </summary>
        GachaOpenRare1 = 17,

        /// <summary>
        /// 銀カード獲得
        /// </summary>
        GachaOpenRare2 = 18,
        
        /// <summary>
        /// 金カード獲得
        /// </summary>
        GachaOpenRare3 = 19,

        /// <summary>
        /// 銅確定演出
        /// </summary>
        GachaOpenRare4 = 20,

        /// <summary>
        /// 金確定演出
        /// </summary>
        GachaOpenRare5 = 21,

        /// <summary>
        /// 金確定演出カットイン
        /// </summary>
        GachaCutinRare5 = 22,

        /// <summary>
        /// シーン切り替え中
        /// </summary>
        GachaSceneChange = 23,

        /// <summary>
        /// ガチャ出現演出
        /// </summary>
        GachaAppearance = 24,

        /// <summary>
        /// 1枚目めくり開始
        /// </summary>
        GachaResultOpen = 25,

        #endregion

        #region 神託アシストCutin

        /// <summary>
        /// 30 and 31 split ally and enemy cut-ins. 32 to 36 follow the same order as the character
        /// types in CharacterTypeFilter.
        /// </summary>
        OracleAssistAlly = 30,

        OracleAssistEnemy = 31,

        OracleAssistAttacker = 32,

        OracleAssistDeffender = 33,

        OracleAssistHealer = 34,

        OracleAssistTricky = 35,

        OracleAssistalance = 36,
        #endregion

        #region ログボ

        /// <summary>
        /// The seven values 40–46 follow LoginBonusSEKind in the same order, so kind index + 40
        /// gives the jingle: CompleteMarkIn is 3, and 3 + 40 = 43 = LoginBonusComplete.
        /// </summary>
        LoginBonusTitleInComplete = 40,

        LoginBonusToday = 41,

        LoginBonusAcquired = 42,

        LoginBonusComplete = 43,
        
        LoginBonusNewSheet = 44,

        LoginBonusTitleIn = 45,

        LoginBonusNext = 46,

        #endregion

        #region PvE戦

        PvEResultUIIn = 50,

        PvEMIssionDisp = 51,

        PvEStar = 52,

        PvEAcquired = 53,

        PvEGauge = 54,

        PvELevelUp = 55,

        PvEDropItem = 56,

        #endregion

        #region PvP戦（アリーナ）

        /// <summary>
        /// The arena result values continue straight on from PvEDropItem = 56 instead of starting a
        /// new block of ten.
        /// </summary>
        ArenaResultUIInLoose = 57,

        ArenaResultNumberAdd = 58,

        ArenaResultLooseMark = 59,

        ArenaResultUIInWin = 60,

        ArenaResultWinMark = 61,

        #endregion

        BattleCharaDead = 65,

        /// <summary>
        /// Skill cut-ins for ally and enemy are 70 and 71. The PvE battle intro cues 72–77 that
        /// follow sit outside the PvE region above.
        /// </summary>
        SkillCutInAlly = 70,

        SkillCutInEnemy = 71,

        PvEBattleStart = 72,

        PvEWave1 = 73,

        PvEWave2 = 74,

        PvEFight = 75,

        PvEHPBar = 76,

        PvETimeLine = 77,

        #region PvP戦
        /// <summary>
        /// The PvP intro cues take 78–80, directly after the PvE intro cues.
        /// </summary>
        PvPBttleStart = 78,

        PvPNameOfOpponent = 79,

        PvPVsLogo = 80,

        #endregion

        OpenInfo = 85,

        #region 強化・進化・ブレイク

        /// <summary>
        /// Equipment enhancement is 90–93; character break limit and evolution take before and
        /// after pairs at 94–97.
        /// </summary>
        EquipmentEnhancementBefore = 90,

        EquipmentEnhancementSuccess = 91,
    
        EquipmentEnhancementBigSuccess = 92,

        EquipmentEnhancementGauge = 93,

        CharaBreakLimitBefore = 94,

        CharaBreakLimitAfter = 95,

        CharaEvolutionBefore = 96,

        CharaEvolutionAfter = 97,

        #endregion


        BossBefore = 100,

        BattleVictory = 105,

        ItemAnimeCardEmergence = 110,

        DropItem = 120,

        RainbowDropItem = 121,

        RankUp = 125,

        BuySuccess = 126,

        /// <summary>
        /// CriticalHit stands far apart; every other value lies between 1 and 126.
        /// </summary>
        CriticalHit = 9000
    }
}
