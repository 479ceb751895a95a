namespace UI.Scripts.Settings.Sound {
    // 一度読み込んだら破棄しない共通SEの種類
    public enum CommonSeKind {
        // 一般的に使われる共通SE
        Common,

        // 固有キャラの特殊演出に使われる
        Special,
    }
}
