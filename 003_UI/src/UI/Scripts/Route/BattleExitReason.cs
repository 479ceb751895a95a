using UI.Scripts.Route;

namespace UI.Scripts.Route {
    public enum BattleExitReason {

        /// <summary>
        /// Unknown is 0, so an unset BattleExitReason reads as Unknown.
        /// </summary>
        Unknown,        // 不明
        Retired,        // 引退
        Lose,           // 敗北
        Victory,        // 勝利
        FatalErrored,   // 致命的なエラー
    }
}
