using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ガチャの回数タイプ
    /// </summary>
    public enum GachaTimesType {
        /// <summary>
        /// 単発
        /// </summary>
        Single,
        /// <summary>
        /// 連続
        /// </summary>
        Continuity,
        /// <summary>
        /// ワンテーブル一括排出(連ガチャ)
        /// </summary>
        OneShot,
    }
}
