using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ガチャカードレアリティタイプ
    /// </summary>
    public enum GachaCardRarityType {
        /// <summary>
        /// 金
        /// </summary>
        Gold = 1,
        /// <summary>
        /// 銀
        /// </summary>
        Silver = 2,
        /// <summary>
        /// 銅
        /// </summary>
        Copper = 3,
    }
}
