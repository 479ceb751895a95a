/*
 * The two input gestures a control can report: a click or a long press.
 */
namespace UI.Scripts.Common
{
    public enum InputActionType
    {
        // クリック
        Click,
        // 長押し
        LongPress,
    }
}
