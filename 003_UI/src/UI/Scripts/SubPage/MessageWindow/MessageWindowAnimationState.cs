/*
 * Implicit values Idle = 0, Open = 1, Wait = 2, Close = 3; the default is Idle.
 */
namespace UI.Scripts.SubPage.MessageWindow {

    /// <summary>
    /// メッセージ・ウィンドウ・アニメーションの状態
    /// </summary>
    public enum MessageWindowAnimationState {

        Idle,
        Open,
        Wait,
        Close,
    }
}
