/*
 * Exposes a plus-button click handler and a UniRx observable of booleans for that button.
 */
namespace UI.Scripts.Interfaces.Common
{
    public interface IPlusButtonViewModel
    {
        // 追加ボタンを押したとき
        void OnClickPlusButton();

        UniRx.IObservable<bool> IsOnPlusButton { get; }
    }
}
