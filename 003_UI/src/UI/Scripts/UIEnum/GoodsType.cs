using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 商品の種別
    /// </summary>
    public enum GoodsType {

        /// <summary>
        /// キャラクター
        /// </summary>
        Character = 2,

        /// <summary>
        /// 装備
        /// </summary>
        Equipment = 1,

        /// <summary>
        /// アイテム
        /// </summary>
        Item = 0,

        /// <summary>
        /// ゴールド
        /// </summary>
        Currency = 3,
    }
}
