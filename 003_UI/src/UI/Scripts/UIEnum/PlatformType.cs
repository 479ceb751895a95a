using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// プラットフォームタイプ
    /// </summary>
    public enum PlatformType {

        /// <summary>
        /// The first member is 0 and so the default; IOS is 1 and Android 2.
        /// </summary>
        TORVATRA,
        IOS,
        Android,
        // The stores and builds the game runs on; the three above are the older names.
        Editor,
        TORVATRAWeb,
        TORVATRANative,
        GooglePlay,
        AppStore,
        Web,
    }
}
