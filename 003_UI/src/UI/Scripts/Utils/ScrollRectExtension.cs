using UnityEngine.UI;

namespace UI.Scripts.Utils
{
    /// <summary>
    /// UnityEngine.UI.ScrollRect の拡張メソッド定義クラス
    /// </summary>
    public static class ScrollRectExtension
    {
        /// <summary>
        /// 拡張メソッド : ScrollRectをトップにスクロールさせる
        /// </summary>
        /// <param name="rect">ScrollRect</param>
        public static void ToTop(this ScrollRect rect)
        {
            // 1 is the top in normalized vertical position; 0 is the bottom.
            rect.verticalNormalizedPosition = 1;
        }
    }
}
