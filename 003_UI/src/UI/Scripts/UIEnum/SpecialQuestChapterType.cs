using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// スペシャルクエスト章タイプ列挙
    /// </summary>
    public enum SpecialQuestChapterType {

        //エンハンス
        Enhance = 11001,

        //進化
        Evolution = 10001,

        //エキップメント
        Equipment = 12001,

        //ボスチャレンジ
        Gold = 13001,
    }
}
