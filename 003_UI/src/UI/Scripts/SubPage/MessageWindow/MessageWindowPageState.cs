/*
 * States are numbered 0 to 5 in declaration order. PageInitialize is 0 and therefore the default
 * value.
 */
namespace UI.Scripts.SubPage.MessageWindow {

    /// <summary>
    /// メッセージ・ウィンドウ・ページの状態
    /// </summary>
    public enum MessageWindowPageState {

        PageInitialize,
        PageLoadCompletedWait,
        ShowingStarting,
        PageNextWait,
        ShowingFinishing,
        ClosedMessageWindow,
    }
}
