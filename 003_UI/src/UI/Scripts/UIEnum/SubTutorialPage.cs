using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// サブチュートリアル項目列挙
    /// </summary>
    public enum SubTutorialPage {

        //スペシャルクエスト
        SpQuest = 0,

        //スペシャルクエスト強化
        SpQuestEnhance = 1,

        //スペシャルクエスト進化
        SpQuestEvolution = 2,

        //スペシャルクエスト装備
        SpQuestEquipment = 3,

        //スペシャルクエスト金
        SpQuestGold = 4,

        //キャラクター強化
        CharacterEnhance = 5,

        //キャラクター進化
        CharacterEvolution = 6,

        //キャラクターブレイクリミット
        CharacterBreakLimit = 7,

        //パーティ編成
        CharacterParty = 8,

        //装備の強化
        EquipmentEnhance = 9,

        //装備のセット効果
        EquipmentSet = 10,

        //アリーナ
        Arena = 11,

        // 聖珠(Relic: 遺物)エンハンス
        RelicEnhancers = 12,

        // 限定クエスト
        LimitedQuest = 13,
    }
}
