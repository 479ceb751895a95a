using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// 検討アシスト Cutin 画像のタイプ
    /// </summary>
    public enum OracleAssistCutInImageType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 3,
    }
}
