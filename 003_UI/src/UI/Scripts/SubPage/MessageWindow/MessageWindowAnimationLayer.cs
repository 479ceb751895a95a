/*
 * Animation layers of the message window, implicitly numbered in declaration order from
 * BlackoutFilter = 0 to PageNext = 7.
 */
namespace UI.Scripts.SubPage.MessageWindow {

    /// <summary>
    /// メッセージ・ウィンドウ・アニメーションのレイヤー
    /// </summary>
    public enum MessageWindowAnimationLayer {

        BlackoutFilter,
        LeftCharacter,
        RightCharacter,
        CenterCharacter,
        Window,
        CharacterName,
        MessageBody,
        PageNext,
    }
}
